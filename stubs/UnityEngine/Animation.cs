// Stand-in for the legacy Animation component: the scene adds clips, each gets an AnimationState,
// and Play or CrossFade sets the clip that plays and writes a line.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState s) ? s : null; }
		}

		public void AddClip(AnimationClip clip, string name)
		{
			states[name] = new AnimationState { name = name, clip = clip };
		}

		public AnimationClip GetClip(string name)
		{
			return states.TryGetValue(name, out AnimationState s) ? s.clip : null;
		}

		public bool Play(string name)
		{
			if (!states.ContainsKey(name))
				return false;
			playing = name;
			Host.Write("Animation: " + gameObject.name + " plays " + name);
			return true;
		}

		public void CrossFade(string name)
		{
			Play(name);
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public AnimationClip clip;
	}

	public class AnimationClip : Object
	{
	}
}
