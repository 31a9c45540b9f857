// Stand-in for the engine's audio: silent clips with a length; a source plays for that long on
// real time (music loops), and stops when its object is disabled.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, float length)
		{
			return new AudioClip { name = name, length = length };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		bool playing;
		float endsAt;

		public bool isPlaying
		{
			get { return playing && (loop || Time.realtimeSinceStartup < endsAt); }
		}

		public void Play()
		{
			PlayDelayed(0f);
		}

		public void PlayDelayed(float delay)
		{
			if (!gameObject.activeInHierarchy || !enabled)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			playing = true;
			endsAt = Time.realtimeSinceStartup + delay + (clip ? clip.length : 0f);
		}

		public void Stop()
		{
			playing = false;
		}

		void OnDisable()
		{
			playing = false;
		}
	}
}
