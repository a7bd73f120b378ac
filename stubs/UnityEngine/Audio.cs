// Stand-in for the Unity engine's audio (a device): AudioClip, AudioSource and AudioListener keep
// their state; nothing is heard.
using System;

namespace UnityEngine {

	// A blank clip.
	public sealed class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool playOnAwake = true;   // as in Unity: plays its clip when it becomes enabled

		[NonSerialized] bool m_Playing;

		// Until Stop: nothing is heard, so no clip ends by itself.
		public bool isPlaying { get { return m_Playing; } }

		public void Play() {
			if (!m_Live) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			if (clip != null) m_Playing = true;
		}

		public void Stop() {
			m_Playing = false;
		}

		// Fire and forget; does not change isPlaying.
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
			if (!m_Live) Debug.LogWarning("Can not play a disabled audio source");
		}

		internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
		internal override void EngineDisable() { Stop(); }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}
}
