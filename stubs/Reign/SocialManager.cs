// Stand-in for Reign's social sharing (Reign): no share sheet here, so Share writes a line with the
// title and the text (and the size of the image, if one is given).
namespace Reign
{
	public enum SocialShareDataTypes { Image_PNG }

	public class SocialDesc
	{
	}

	public static class SocialManager
	{
		static SocialDesc desc;

		public static void Init(SocialDesc desc)
		{
			SocialManager.desc = desc;
		}

		public static void Share(byte[] data, string dataFilename, string text, string title, string desc, SocialShareDataTypes type)
		{
			if (SocialManager.desc == null)
			{
				UnityEngine.Debug.LogError("Reign social: Share before Init");
				return;
			}
			string image = data == null ? "" : " [" + dataFilename + ", " + data.Length + " bytes]";
			UnityEngine.Debug.Log("Share: " + title + ": " + text + image);
		}
	}
}
