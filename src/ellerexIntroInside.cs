/*
 * Drives an intro scene. Public methods play single sound clips, and showItBaby starts the closing
 * fade. Start keeps origPic active but at zero scale and zero alpha, so showItBaby only has to
 * grow and fade it in. 1.77 s later, fadeCharacter fades a white image to opaque. It shows the
 * loading text at 0.33 s and calls the method named functionName on sendMessageContainer at 0.36
 * s.
 */
using UnityEngine;
using UnityEngine.UI;
public class ellerexIntroInside : MonoBehaviour {
	public GameObject origPic;
	public GameObject sendMessageContainer;
	/// <summary>
	/// Method name sent to sendMessageContainer at the end of the sequence. SendMessage needs a
	/// receiver with this name on that object.
	/// </summary>
	public string functionName;
	public GameObject character;
	public AudioClip soundFootsteps;
	public AudioClip soundStick;
	public AudioClip awBack;
	public AudioClip oldmanBack;
	public AudioClip soundPoink;
	public AudioClip soundHit;
	public AudioClip soundWoop;
	public AudioClip soundController;
	public AudioClip soundSit;
	public AudioClip soundChalk;
	public Image white;
	public GameObject loadingText;
	// Use this for initialization
	void Start () {
		//-----------------
		origPic.SetActive(true);
		lorravelTools.setScaleXY(origPic, 0, 0);
		lorravelTools.fadeAlpha(origPic, 0, 0, 0);
		//-----------------
	}
	public void play_sound_sit(){
		playAudioClip(soundSit, 0.33f, false);
	}
	public void play_sound_chalk(){
		playAudioClip(soundChalk, 0.09f, false);
	}
	public void play_sound_woop(){
		playAudioClip(soundWoop, 1.2f, false);
	}
	public void play_sound_controller(){
		playAudioClip(soundController, 0.7f, false);
	}
	public void play_sound_hitHead(){
		playAudioClip(soundPoink, 1.0f, false);
		playAudioClip(soundHit, 1.0f, false);
	}
	public void play_sound_oldmanBack(){
		playAudioClip(oldmanBack, 0.12f, false);
	}
	public void play_sound_awBackScratch(){
		playAudioClip(awBack, 0.7f, false);
	}
	public void play_sound_footsteps(){
		playAudioClip(soundFootsteps, 1.0f, false);
	}
	public void play_sound_stick(){
		playAudioClip(soundStick, 0.55f, false);
	}

	public void playAudioClip(AudioClip aClip, float volume = 1, bool isLoop=false){
		GetComponent<AudioSource>().loop = isLoop;
		// PlayOneShot lets clips overlap on the one AudioSource. play_sound_hitHead relies on this
		// to play two clips together.
		GetComponent<AudioSource>().PlayOneShot(aClip, volume);
	}
	public void showItBaby(){
		origPic.SetActive(true);
		lorravelTools.setScaleXY(origPic, 0.5974f, 0.5974f);
		lorravelTools.fadeAlpha(origPic, 1.33f, 1, 0);
		Invoke("fadeCharacter", 1.77f);
	}

	private void callBack(){
		sendMessageContainer.SendMessage(functionName);
	}

	private void fadeCharacter(){
		white.gameObject.SetActive(true);
		// Alpha is first set to 0 instantly, so the 0.33 s fade always starts from transparent.
		white.CrossFadeAlpha(0, 0, false);
		white.CrossFadeAlpha(1, 0.33f, false);
		Invoke("showLoadingText", 0.33f);
		// The callback comes 0.03 s after the loading text, so the text is active before control
		// passes on.
		Invoke("callBack", 0.36f);
	}
	private void showLoadingText(){
		loadingText.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
