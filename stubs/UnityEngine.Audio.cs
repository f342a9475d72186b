// Stand-in for Unity's audio and animation components: plain state that the scripts set and read;
// no sound is made and no clip is sampled. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		float level = 1;
		public float volume { get { return level; } set { level = Mathf.Clamp01 (value); } }
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip sound) { }
		internal override void OnAwake () {
			if (playOnAwake && clip) {
				Play ();
			}
		}
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public float speed = 1;
		public string name;
		public AnimationClip clip;
	}

	public class Animation : Behaviour, IEnumerable {
		public AnimationClip clip;
		[NonSerialized] List<AnimationState> states;
		public bool isPlaying { get; private set; }

		// A clip's state is made on first use.
		public AnimationState this [string name] {
			get {
				if (states == null) {
					states = new List<AnimationState> ();
				}
				AnimationState state = states.Find (s => s.name == name);
				// An unknown name gets a new state here, unlike Unity, whose indexer gives null
				// for it.
				if (state == null) {
					state = new AnimationState { name = name, clip = new AnimationClip { name = name } };
					states.Add (state);
				}
				return state;
			}
		}
		public bool Play (string name) {
			clip = this [name].clip;
			isPlaying = true;
			// Any name plays in this stub, while Unity's Play returns false when no such animation
			// can be played.
			return true;
		}
		public void Stop () { isPlaying = false; }
		public IEnumerator GetEnumerator () {
			return (states ?? new List<AnimationState> ()).ToArray ().GetEnumerator ();
		}
	}

	public class Animator : Behaviour { }
}
