// Scene 0: the studio splash (sponsor, ellerexIntro, ellerexIntroInside). It ends in
// Application.LoadLevel(1) through ellerexIntroInside's message to the sponsor's gotoGame.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The two scenes of the game's build settings.</summary>
public static class Scenes
{
	/// <summary>The current scene's UI roots (canvases); "show" lists their active children as screens.</summary>
	public static readonly List<GameObject> UIRoots = new List<GameObject>();

	/// <summary>Registers the builders of scene 0 (splash) and scene 1 (game) with the host.</summary>
	public static void Register()
	{
		Host.RegisterScene(0, Scene0.Build);
		Host.RegisterScene(1, Scene1.Build);
	}

	/// <summary>A new UI root for the scene being built.</summary>
	public static GameObject Canvas(string name)
	{
		GameObject c = Make.Obj(name);
		UIRoots.Add(c);
		return c;
	}
}

public static class Scene0
{
	/// <summary>Length of the intro character's "playAlong" animation; showItBaby is its last event.</summary>
	public const float PlayAlongLength = 4.5f;

	public static void Build()
	{
		Scenes.UIRoots.Clear();
		GameObject canvas = Scenes.Canvas("Canvas");

		// The sponsor: gotoGame loads the game scene. nointernetTXT shows when there is no network.
		GameObject sponsorObj = Make.Obj("sponsor");
		sponsor sp = sponsorObj.Add<sponsor>();
		sp.spriteBlack = Make.Sprite(sponsorObj, "spriteBlack");
		sp.nagloloadPa = Make.Obj("nagloloadPa", sponsorObj, false);
		sp.nointernetTXT = Make.Txt(canvas, "nointernetTXT", "No internet connection", false).gameObject;

		// The studio intro: the object slides in, then its character plays "playAlong", whose
		// animation events call ellerexIntroInside's sounds and, at the end, showItBaby.
		GameObject introObj = Make.Obj("ellerexIntro").At(6f, 0f);
		ellerexIntro intro = introObj.Add<ellerexIntro>();

		GameObject character = Make.Sprite(introObj, "character");
		Animator animator = character.Add<Animator>();
		animator.AddState("playAlong", PlayAlongLength, false,
			new AnimEvent(0.30f, "play_sound_footsteps"),
			new AnimEvent(0.80f, "play_sound_stick"),
			new AnimEvent(1.30f, "play_sound_oldmanBack"),
			new AnimEvent(1.70f, "play_sound_awBackScratch"),
			new AnimEvent(2.20f, "play_sound_sit"),
			new AnimEvent(2.60f, "play_sound_controller"),
			new AnimEvent(3.00f, "play_sound_chalk"),
			new AnimEvent(3.40f, "play_sound_woop"),
			new AnimEvent(3.90f, "play_sound_hitHead"),
			new AnimEvent(PlayAlongLength, "showItBaby"));
		character.Add<AudioSource>();
		intro.character = animator;

		ellerexIntroInside inside = character.Add<ellerexIntroInside>();
		inside.character = character;
		inside.origPic = Make.Sprite(introObj, "origPic");
		Make.Txt(inside.origPic, "studio", "STUDIO SPLASH");
		inside.sendMessageContainer = sponsorObj;
		inside.functionName = "gotoGame";
		inside.white = Make.Img(canvas, "white", false);
		inside.loadingText = Make.Txt(canvas, "loadingText", "Loading...", false).gameObject;
		Make.FillClips(inside);
	}
}
