/*
 * Plays the game's audio from one shared component whose instance is set by FindObjectOfType in
 * Start, so it is unset before then. Effects go through playAudioClip on this GameObject's
 * AudioSource, music starts by fixed index in mySounds, and muting uses the global AudioListener
 * volume. Voice lines are throttled by the shared GameVars.instance.canDuterteVoice flag, which
 * playRandomDuterteSound clears and which is restored five seconds later unless reset cancels that
 * call.
 */
using UnityEngine;

public class SoundSystem : MonoBehaviour {
	public static SoundSystem instance;
	public AudioSource[] mySounds;
	public AudioClip[] guitarHitSound;
	public AudioClip bastonSound; 
	public AudioClip getTicket;
	public AudioClip soundOuch;
	public AudioClip soundBouncerZombie;
	public AudioClip soundBouncerVoice;
	public AudioClip getSurvivor;
	public AudioClip soundTutut;
	public AudioClip Sound_getPhone;
	public AudioClip injectionUse;
	public AudioClip infectedMommyD;
	public AudioClip susGinuu;
	public AudioClip aruy;
	public AudioClip hapiBdayToyou;
	public AudioClip metalHit;
	public AudioClip doorCloseSound;
	public AudioClip doorOpenSound;
	public AudioClip chattingVoiceSurvivor;
	public AudioClip soundElevator;
	public AudioClip soundBuyShopCoins;
	public AudioClip soundTabClick;
	public AudioClip soundOpenWindow;
	public AudioClip soundEnableWeapon;
	public AudioClip soundPopUp;
	public AudioClip soundHealthBag;
	public AudioClip soundMedicKit;
	public AudioClip soundClose;
    public AudioClip rington;
    public AudioClip[] DuterteVoice;
    public AudioClip nightVission;
    public AudioClip soundBadge;
    public AudioClip soundTrainApproaching;
	public AudioClip soundHeadShot;
	public AudioClip soundExplode1;
	public AudioClip soundExplode2Long;
	public AudioClip soundSwing1;
	public AudioClip soundSwing2;
	public AudioClip soundPunch1;
	public AudioClip soundPunch2;
	public AudioClip soundBounce;
	public AudioClip PadatingNaSaStation;
	public AudioClip soundIntroPiano;
	public AudioClip soundIntroGulat;
	
	public AudioClip sound_punch;
	public AudioClip sound_enemyNotice; 
	public AudioClip bulletShell1; 
	public AudioClip bulletShell2; 
	public AudioClip bulletShell3;
	public AudioClip bounceGrenade;
	public AudioClip getWeapon;
	public AudioClip[] soundHitFlesh; 
    int cntDut;

    /// <summary>
    /// Calls within five seconds of a played line return at once, because the flag stays false
    /// until the delayed setToFaslCanDut runs.
    /// </summary>
    public void playRandomDuterteSound(bool isAdik = false) {
        if (!GameVars.instance.canDuterteVoice) return;
        GameVars.instance.canDuterteVoice = false;
        playAudioClip(DuterteVoice[lorravelTools.randomInt(0, DuterteVoice.Length - 1)]);
        Invoke("setToFaslCanDut", 5f);
    }

    void setToFaslCanDut() {
        GameVars.instance.canDuterteVoice = true;
    }

    public void reset(){
        CancelInvoke("setToFaslCanDut");
    }
    
    /// <summary>
    /// Steps through DuterteVoice in order instead of randomly, wrapping cntDut back to 0 once it
    /// passes the last index; with three clips it plays 0, 1, 2, 0.
    /// </summary>
    public void playRandomDuterteMainMenu() {
        if (cntDut > DuterteVoice.Length - 1)
        {
            cntDut = 0;
        }

        playAudioClip(DuterteVoice[cntDut]);
        cntDut++;
    }

	void Start() {
		instance = FindObjectOfType(typeof(SoundSystem)) as SoundSystem;
		lorravelTools.RandomizeAudioClip(DuterteVoice);
	}


	public void playEdiMaligayaAko(){
	}

	/// <summary>
	/// The loop flag is written to this GameObject's AudioSource and stays set for later Play calls
	/// on that source.
	/// </summary>
	public void playAudioClip(AudioClip aClip, float volume = 1, bool isLoop = false)
	{
		GetComponent<AudioSource>().loop = isLoop;
		GetComponent<AudioSource>().PlayOneShot(aClip, volume);
	}

	public void muteAll(){
		AudioListener.volume = 0;
	}
	
	public void unMuteAll(){
		AudioListener.volume = 1;
	}

	/// <summary>
	/// Each music method hard-codes an index into mySounds, so the inspector array must keep that
	/// order and hold at least seven entries for playShopMusic to work.
	/// </summary>
	public void playMainMenuSound() {
		mySounds[0].Play();
	}
	public void playStationMusicLoop() {
		mySounds[3].Play();
	}
	
	public void playBdayMusicLoop() {
		mySounds[4].Play();
	}

	public void playSound(AudioSource adSource, bool isLoop = false, float _volume = 1.0F){
		adSource.loop = isLoop;
		adSource.volume = _volume;
		adSource.Play();
	}
	
	/// <summary>
	/// Only the range 0 to 1 is passed to randomInt, so at most the first two soundHitFlesh clips
	/// are ever chosen.
	/// </summary>
	public void playRandomHit(){
		playAudioClip(soundHitFlesh[lorravelTools.randomInt(0, 1)], 1, false);
	}
	public void playGameplayMusic(){
		mySounds[2].Play();
	}
	
	public void playWreckingballMusic(){
		mySounds[0].Play();
	}
	
	public void playMainMenuMusic(){
			mySounds[2].Play();
	}
	
	public void playPopcornMusic() {
		mySounds[5].Play();
	}
	public void stopSound(AudioSource adSource){
		adSource.Stop();
	}
	/// <summary>
	/// Stops every AudioSource found in the scene, not just this object's.
	/// </summary>
	public void StopAllSounds()
	{
		AudioSource [] allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		foreach(AudioSource _source in allAudioSources)
		{
			_source.Stop();
		}
	}
	public void playShopMusic() {
		mySounds[6].Play();
	}

    void Update() {
        
    }
}
