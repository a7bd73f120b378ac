// Stand-in for the GAF Unity plugin (GAF animation player: namespaces GAF, GAF.Core, GAF.Assets,
// GAF.Animation). Only GAF.Core.GAFMovieClip and its settings are used by the game. Nothing is
// drawn: the clip keeps its sequence and frame, advances at a fixed frame rate on game time
// (Host.Tick) and fires its frame triggers.
using System;
using System.Collections.Generic;
using UnityEngine;

// The game only names these namespaces in usings. A namespace without a type does not reach the
// compiled assembly, so each holds an empty marker class.
namespace GAF.Assets
{
	internal static class NamespaceMarker
	{
	}
}

namespace GAF.Animation
{
	internal static class NamespaceMarker
	{
	}
}

namespace GAF.Core
{
	/// <summary>
	/// A named part of the clip's timeline, from startFrame to endFrame (both included). Frame
	/// numbers are absolute timeline frames, as the game's frame triggers use them.
	/// </summary>
	[Serializable]
	public class GAFSequence
	{
		public string name;
		public int startFrame;
		public int endFrame;

		public GAFSequence(string name, int startFrame, int endFrame)
		{
			this.name = name;
			this.startFrame = startFrame;
			this.endFrame = endFrame;
		}
	}

	/// <summary>
	/// Render settings of a clip. They take effect when reload() is called.
	/// </summary>
	[Serializable]
	public class GAFMovieClipSettings
	{
		public string spriteLayerName = "Default";
		public int spriteLayerValue = 0;
		public bool hasIndividualMaterial = false;
		public Color animationColorMultiplier = Color.white;
	}

	public class GAFMovieClip : MonoBehaviour
	{
		// The character's asset: its sequences, set by the scene.
		public List<GAFSequence> sequences = new List<GAFSequence>();
		public float frameRate = 30f;
		public GAFMovieClipSettings settings = new GAFMovieClipSettings();

		// Playing state: the frame the clip is on, whether it plays and loops. A copy made by
		// Instantiate starts without them.
		int currentFrame;
		bool isPlaying;
		bool isLooping;

		class FrameTrigger
		{
			public GameObject target;
			public int frame;
			public string method;
		}

		List<FrameTrigger> triggers = new List<FrameTrigger>();
		GAFSequence sequence;
		float frameTime;
		int changeCount;

		void OnEnable()
		{
			startTicking();
		}

		void OnDisable()
		{
			stopTicking();
		}

		void startTicking()
		{
			Host.Tick -= tick;
			Host.Tick += tick;
		}

		void stopTicking()
		{
			Host.Tick -= tick;
		}

		/// <summary>
		/// Applies the settings (sorting layer, material, colour): nothing is drawn, so there is
		/// nothing to apply.
		/// </summary>
		public void reload()
		{
		}

		/// <summary>
		/// Stops on the current frame. The next gotoAnimationByName starts its sequence from its
		/// first frame, even when it names the sequence that was playing.
		/// </summary>
		public void stop()
		{
			isPlaying = false;
			frameTime = 0;
			changeCount++;
		}

		/// <summary>
		/// Plays the named sequence. A sequence that is already playing goes on from where it is
		/// (only its loop flag changes); otherwise it starts at its first frame, which counts as
		/// entering that frame (its triggers fire). An unknown name is logged and changes nothing.
		/// </summary>
		public void gotoAnimationByName(string name, bool loop)
		{
			GAFSequence seq = findSequence(name);
			if (seq == null) {
				Debug.Log("GAFMovieClip " + gameObject.name + ": no sequence named \"" + name + "\"");
				return;
			}
			if (isPlaying && sequence == seq) {
				isLooping = loop;
				return;
			}
			sequence = seq;
			isLooping = loop;
			isPlaying = true;
			frameTime = 0;
			changeCount++;
			enterFrame(seq.startFrame);
		}

		/// <summary>
		/// When the clip enters frame, methodName is sent to target (as SendMessage).
		/// </summary>
		public void setFrameTriggerAnim(GameObject target, int frame, string methodName)
		{
			FrameTrigger t = new FrameTrigger();
			t.target = target;
			t.frame = frame;
			t.method = methodName;
			triggers.Add(t);
		}

		public void clearAllTriggeredAnimSet()
		{
			triggers.Clear();
		}

		GAFSequence findSequence(string name)
		{
			for (int i = 0; i <= sequences.Count - 1; i++) {
				if (sequences[i].name == name) return sequences[i];
			}
			return null;
		}

		void tick(float dt)
		{
			if (this == null) {
				stopTicking();
				return;
			}
			if (!isActiveAndEnabled) return;
			if (!isPlaying) return;

			float step = 1f / frameRate;
			frameTime += dt;
			while (frameTime >= step && isPlaying) {
				frameTime -= step;
				int change = changeCount;
				nextFrame();
				// A trigger changed the animation: the new one starts counting from now.
				if (change != changeCount) break;
			}
		}

		void nextFrame()
		{
			// A non-looping sequence stops on its last frame.
			if (currentFrame >= sequence.endFrame || currentFrame < sequence.startFrame) {
				if (!isLooping && currentFrame >= sequence.endFrame) {
					isPlaying = false;
					return;
				}
				enterFrame(sequence.startFrame);
				return;
			}
			enterFrame(currentFrame + 1);
		}

		void enterFrame(int frame)
		{
			currentFrame = frame;
			if (frame >= sequence.endFrame && !isLooping) isPlaying = false;

			FrameTrigger[] all = triggers.ToArray();
			int change = changeCount;
			for (int i = 0; i <= all.Length - 1; i++) {
				if (all[i].frame != frame) continue;
				if (all[i].target == null) continue;
				all[i].target.SendMessage(all[i].method);
				// The animation was changed by that method: later triggers of this frame belong to
				// the sequence that was left.
				if (change != changeCount) return;
			}
		}
	}
}
