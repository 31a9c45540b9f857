using System.Globalization;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the older Android version's store: Android's shared-preferences XML, a map of
/// &lt;int name value&gt;, &lt;string name&gt;text&lt;/string&gt; and &lt;boolean name value&gt;
/// entries, in shared_prefs/gamePref.xml beside persistentDataPath. No file or no key gives 0, ""
/// or false.
/// </summary>
public class gamePrefOldAndroid {

	internal static string FilePath () {
		string dataPath = Application.persistentDataPath.TrimEnd ('/');
		string parent = Path.GetDirectoryName (dataPath);
		if (string.IsNullOrEmpty (parent)) {
			parent = dataPath;
		}
		return Path.Combine (parent, "shared_prefs", "gamePref.xml");
	}

	public static int getPrefInt (string key) {
		XmlElement entry = FindEntry ("int", key);
		int value;
		if (entry != null && int.TryParse (entry.GetAttribute ("value"), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
			return value;
		}
		return 0;
	}

	public static string getPrefString (string key) {
		XmlElement entry = FindEntry ("string", key);
		return entry != null ? entry.InnerText : "";
	}

	public static bool getPrefBool (string key) {
		XmlElement entry = FindEntry ("boolean", key);
		return entry != null && entry.GetAttribute ("value").Trim ().ToLowerInvariant () == "true";
	}

	// The file is read on each call, so a file written after start is seen.
	static XmlElement FindEntry (string type, string key) {
		string path = FilePath ();
		if (!File.Exists (path)) {
			return null;
		}
		XmlDocument document = new XmlDocument ();
		try {
			document.Load (path);
		} catch (XmlException e) {
			Debug.LogWarning ("gamePrefOldAndroid: " + path + " is not readable: " + e.Message);
			return null;
		}
		if (document.DocumentElement == null) {
			return null;
		}
		foreach (XmlNode node in document.DocumentElement.ChildNodes) {
			XmlElement element = node as XmlElement;
			if (element != null && element.Name == type && element.GetAttribute ("name") == key) {
				return element;
			}
		}
		return null;
	}
}
