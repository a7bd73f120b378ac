// Stand-in for the Unity engine's audio (a device): AudioClip, AudioSource and AudioListener keep
// their state; nothing is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	// A blank clip, 1 s long.
	public sealed class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
		public float length { get { return 1f; } }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool playOnAwake = true;   // as in Unity: plays its clip when it becomes enabled

		[NonSerialized] bool m_Playing;
		[NonSerialized] float m_PlayTime;

		static readonly List<AudioSource> playing = new List<AudioSource>();

		// Until Stop, or the clip's length in real time when not looping.
		public bool isPlaying { get { return m_Playing; } }

		public void Play() {
			if (!m_Live) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			if (clip == null) return;
			m_PlayTime = 0f;
			if (!m_Playing) { m_Playing = true; playing.Add(this); }
		}

		public void Stop() {
			if (!m_Playing) return;
			m_Playing = false;
			playing.Remove(this);
		}

		// Fire and forget; does not change isPlaying.
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) {
			if (!m_Live) Debug.LogWarning("Can not play a disabled audio source");
		}

		internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
		internal override void EngineDisable() { Stop(); }

		internal static void AdvanceAll(float realDelta) {
			foreach (AudioSource s in playing.ToArray()) {
				if (s.m_Destroyed) { s.Stop(); continue; }
				if (s.loop) continue;
				s.m_PlayTime += realDelta;
				if (s.clip == null || s.m_PlayTime >= s.clip.length) s.Stop();
			}
		}

		internal static void ResetAll() {
			foreach (AudioSource s in playing) s.m_Playing = false;
			playing.Clear();
			AudioListener.volume = 1f;
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}
}
