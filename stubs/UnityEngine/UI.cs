// Stand-in for the Unity engine's renderers and UI (UnityEngine.UI): colours, texts, fill amounts
// and alpha fades are kept as state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Renderer : Component {
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}
}

namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		Color m_Color = Color.white;

		public virtual Color color {
			get { return m_Color; }
			set { m_Color = value; }
		}

		[NonSerialized] float m_FadeFrom, m_FadeTo, m_FadeDuration, m_FadeElapsed;
		[NonSerialized] bool m_FadeIgnoreTimeScale, m_Fading;

		static readonly List<Graphic> fading = new List<Graphic>();

		// Moves color.a to alpha over duration seconds (game time, or real time if
		// ignoreTimeScale). A zero duration, or an inactive object, sets it at once. A new fade
		// replaces the running one; deactivating the object stops it where it is.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) {
			StopFade();
			if (duration <= 0f || !gameObject.activeInHierarchy) { SetAlpha(alpha); return; }
			m_FadeFrom = m_Color.a;
			m_FadeTo = alpha;
			m_FadeDuration = duration;
			m_FadeElapsed = 0f;
			m_FadeIgnoreTimeScale = ignoreTimeScale;
			m_Fading = true;
			fading.Add(this);
		}

		void SetAlpha(float a) {
			Color c = m_Color;
			c.a = a;
			m_Color = c;
		}

		void StopFade() {
			if (!m_Fading) return;
			m_Fading = false;
			fading.Remove(this);
		}

		internal static void AdvanceFades(float gameDelta, float realDelta) {
			foreach (Graphic g in fading.ToArray()) {
				if (!g.m_Fading) continue;
				if (g.m_Destroyed || !g.gameObject.activeInHierarchy) { g.StopFade(); continue; }
				g.m_FadeElapsed += g.m_FadeIgnoreTimeScale ? realDelta : gameDelta;
				float k = Mathf.Clamp01(g.m_FadeElapsed / g.m_FadeDuration);
				g.SetAlpha(g.m_FadeFrom + (g.m_FadeTo - g.m_FadeFrom) * k);
				if (k >= 1f) g.StopFade();
			}
		}

		internal static void ResetFades() {
			foreach (Graphic g in fading) g.m_Fading = false;
			fading.Clear();
		}
	}

	public class Text : Graphic {
		string m_Text = "";
		public virtual string text {
			get { return m_Text; }
			set { m_Text = value ?? ""; }
		}
	}

	public class Image : Graphic {
		float m_FillAmount = 1f;
		public float fillAmount {
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}
	}
}
