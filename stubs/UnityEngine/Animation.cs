// Stand-in for Unity's engine API: Animation with its states by name, and AudioSource. Nothing
// plays; they keep the values the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public bool enabled;
		public float speed = 1;
		public float time;
		public float length;
	}

	public class Animation : Component
	{
		// The clips, by name; the start fills them in as a scene's saved clips would be.
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public void CrossFade(string animation)
		{
			states[animation].enabled = true;
		}
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
