// Stand-in for the Unity engine's Animator: the scene defines its states (length, loop, events at
// given times). The first state plays when the Animator becomes enabled (unless a state was
// played meanwhile); Play restarts a state; time advances by game time * speed after Update; an
// event calls SendMessage(function) on the Animator's object when the state's time passes it, once
// per pass. Looping states wrap and fire again; others stop at their end.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	[Serializable]
	public class AnimState {
		public string name;
		public float length;
		public bool loop;
		public List<AnimEvent> events = new List<AnimEvent>();
	}

	[Serializable]
	public class AnimEvent {
		public float time;
		public string function;
		public AnimEvent(float time, string function) { this.time = time; this.function = function; }
	}

	public class Animator : Behaviour {
		public float speed = 1f;
		public List<AnimState> states = new List<AnimState>();

		[NonSerialized] AnimState m_Current;
		[NonSerialized] float m_Time;
		[NonSerialized] bool m_Finished;

		public void AddState(string name, float length, bool loop, params AnimEvent[] events) {
			AnimState s = new AnimState { name = name, length = length, loop = loop };
			s.events.AddRange(events);
			states.Add(s);
			if (m_Live && m_Current == null) Begin(s);
		}

		// Restarts that state; an unknown state only logs a warning.
		public void Play(string stateName) {
			AnimState s = Find(stateName);
			if (s == null) { Debug.LogWarning("Animator.GotoState: State could not be found: " + stateName + " (on " + name + ")"); return; }
			Begin(s);
		}

		AnimState Find(string stateName) {
			foreach (AnimState s in states) if (s.name == stateName) return s;
			return null;
		}

		void Begin(AnimState s) {
			m_Current = s;
			m_Time = 0f;
			m_Finished = false;
		}

		internal override void EngineEnable() {
			if (m_Current == null && states.Count > 0) Begin(states[0]);
		}

		// Disabling resets the Animator: it starts again from its first state.
		internal override void EngineDisable() { m_Current = null; }

		internal void Advance(float dt) {
			AnimState s = m_Current;
			if (s == null || m_Finished || dt <= 0f) return;
			float t0 = m_Time, t1 = m_Time + dt;
			if (s.loop && s.length > 0f) {
				for (int wraps = 0; t1 >= s.length && wraps < 1000; wraps++) {
					Fire(s, t0, s.length, true);
					if (m_Current != s) return;   // an event played another state
					t0 = 0f;
					t1 -= s.length;
				}
				m_Time = t1;
				Fire(s, t0, t1, false);
			} else if (t1 >= s.length) {
				m_Time = s.length;
				m_Finished = true;
				Fire(s, t0, s.length, true);
			} else {
				m_Time = t1;
				Fire(s, t0, t1, false);
			}
		}

		// Events with from <= time < to (or <= to at the end of a pass; times past the end count as the end).
		void Fire(AnimState s, float from, float to, bool end) {
			foreach (AnimEvent e in s.events.ToArray()) {
				float at = s.length > 0f ? Math.Min(e.time, s.length) : 0f;
				if (at >= from && (at < to || (end && at <= to))) {
					if (m_Current != s || m_Destroyed || !m_Live) return;
					gameObject.SendMessage(e.function);
				}
			}
		}
	}
}
