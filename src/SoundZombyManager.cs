/*
 * Plays the game's voice lines and station announcements through SoundSystem.instance, and holds
 * each one back with a cooldown. Every play method checks its can flag and clears it. It then
 * plays a clip and schedules a string-named Invoke that sets the flag back later. Some lines also
 * raise a speaking flag for a few seconds, and while it is up other play methods return early.
 * Station announcements also lower gameplayMusic from 0.77 to 0.2 until their end callback
 * restores it. reset cancels the pending callbacks and returns every flag to its starting value.
 */
using UnityEngine;

public class SoundZombyManager : MonoBehaviour {
	
	
	/// <summary>
	/// Cooldown gates: true means the matching clip may play. Playing it sets the flag false, and
	/// its delayed callback sets it back to true.
	/// </summary>
	private bool canTransformZombySound=true;
	private bool canBiteSnd=true;
	private bool canAnoUn=true;
	private bool canAray=true;
	private bool canDeads=true;
	private bool canAngTagalPa=true;
	
	private bool canManulak=true;
	private bool canMasikip=true;
	private bool canSisingit=true;
	private bool canBaongSakay=true;
	private bool canManingitGirl=true;
	private bool canBruha=true;
	private bool canMasikipFat=true;
	
	/// <summary>
	/// Speaking flags: true while a line is still being heard, so other play methods skip their
	/// clips instead of talking over it.
	/// </summary>
	private bool nagsasalitaPaAngTagaNexSt=false;
	private bool nagsasalitaPaSiManulak=false;
	private bool nagSasalitapaSingit=false;
	
	//sound files
	public AudioClip[] StationNames;
	public AudioClip paparatingNaSa;
	public AudioClip lastStationSnd;
	public AudioClip nxtStationSnd;
	public AudioClip magbgayanLmanangPo;
	public AudioClip[] araykoSound;
	public AudioClip[] angTagalPaSound;
	public AudioClip[] kagat;
	public AudioClip[] dead;
	public AudioClip[] masikip;
	public AudioClip[] sikipTalaga;
	
	public AudioClip[] sisingitPa;
	
	public AudioClip[] transformToZomby;
	
	public AudioClip[] wagManulak;
	public AudioClip girlDead;
	public AudioSource gameplayMusic;
	
	public AudioClip[] firstBatchBagongSakay;
	public AudioClip[] secondBatchBagongSakay;//ang mga bagong sakay
	
	public AudioClip maningitGirlSound;
	public AudioClip bruhaSound;
	public AudioClip[] anoUnSound;
	
	/// <summary>
	/// Assigned in Start by searching the scene, so code that reads it before Start has run finds
	/// null.
	/// </summary>
	public static SoundZombyManager instance=null;
	
	/// <summary>
	/// Its parity selects the batch in playBagongSakay: odd picks the first batch and even the
	/// second. Start sets it to 1.
	/// </summary>
	public static int bagongSakayCounter;//counter para maalternate ang batchs ng bagong sakay sa tren
	/// <summary>
	/// Index of the next clip, shared by both batches and wrapped to 0 once it passes the end of
	/// the batch in use.
	/// </summary>
	private int cntBgongSkay;
	public AudioClip masikipFatSound;
	
	
	/// <summary>
	/// Volume passed for station announcement clips; playMagbigayan uses it times 1.12.
	/// </summary>
	public float stationGirlVolume=2.33f;
	 /// <summary>
	 /// True while an announcement plays. Most voice lines check it and stay silent meanwhile.
	 /// </summary>
	 public bool nagsasalitaAngGirlStation;

	// Use this for initialization
	void Start () {
	instance=GameObject.FindObjectOfType(typeof(SoundZombyManager)) as SoundZombyManager;	
		
	bagongSakayCounter=1;
	}
	
	/// <summary>
	/// Cancels every pending cooldown and speaking callback by name, then restores the starting
	/// flags and music volume. Each CancelInvoke string must match its method name exactly, or that
	/// callback would still fire after the reset.
	/// </summary>
	public void reset()
	{
		CancelInvoke("canManulakNa");
		CancelInvoke("canDeadNa");
		CancelInvoke("canAngTgalpaNa");
		CancelInvoke("hindiNaNagsasalitaSiManulak");
		CancelInvoke("tposNamagsalitaNgTagalNextSt");
		CancelInvoke("canMasikipNa");
		CancelInvoke("canMasikipFatNa");
		CancelInvoke("canSisingtNa");
		CancelInvoke("nagsasaltaPaSingitNa");
		CancelInvoke("hindiNaNagsslitaAngGirlStation");
		CancelInvoke("canBagongSakayNa");
		CancelInvoke("canAnoUnNa");
		CancelInvoke("canManingitGirlNa");
		CancelInvoke("canBruhaNa");
		CancelInvoke("canArayNa");
		CancelInvoke("canTransZomNa");
		CancelInvoke("canBitNa");
		nagsasalitaPaAngTagaNexSt=false;
		nagsasalitaPaSiManulak=false;
		canDeads=true;
		canAray=true;
		canAngTagalPa=true;
		canManulak=true;
		canTransformZombySound=true;
		canMasikip=true;
		canMasikipFat=true;
		canBiteSnd=true;
		canSisingit=true;
		canBaongSakay=true;
		canAnoUn=true;
		canBruha=true;
		canManingitGirl=true;
		nagSasalitapaSingit=false;
		nagsasalitaAngGirlStation=false;
		cntBgongSkay=0;
		//play r8 back music
		gameplayMusic.volume=0.77f;
	}
	
	
	
	/// <summary>
	/// The three transform methods share one cooldown, so playing any of them blocks all three for
	/// 1 second. Each plays its own index of transformToZomby.
	/// </summary>
	public void playTranformZomby1Sound()
	{ if (!canTransformZombySound||nagsasalitaAngGirlStation) return;
	canTransformZombySound=false;
	SoundSystem.instance.playAudioClip(transformToZomby[0]	,0.7f);
	Invoke("canTransZomNa",1f);}
	public void playTranformGirl1Sound()
	{ if (!canTransformZombySound||nagsasalitaAngGirlStation) return;
	canTransformZombySound=false;
	SoundSystem.instance.playAudioClip(transformToZomby[1]	,0.7f);
		Invoke("canTransZomNa",1f);}
	
	public void playTranformFat1Sound()
	{ if (!canTransformZombySound||nagsasalitaAngGirlStation) return;
	canTransformZombySound=false;
	SoundSystem.instance.playAudioClip(transformToZomby[2]	,0.7f)	;
		Invoke("canTransZomNa",1f);}
	
	private void canTransZomNa(){canTransformZombySound=true;}
	
	/// <summary>
	/// Bite sounds ignore the speaking flags and wait only 0.4 seconds between plays.
	/// </summary>
	public void playBiteSound(float volume=1){
	if (!canBiteSnd) return;
		canBiteSnd=false;
		SoundSystem.instance.playAudioClip(kagat[lorravelTools.randomInt(0,kagat.Length-1)],volume);
		Invoke("canBitNa",0.4f);}
	private void canBitNa(){canBiteSnd=true;}
	
	
	public void playAnoUnSound(float volume=1){
		if (!canAnoUn || nagsasalitaPaSiManulak||nagsasalitaAngGirlStation) return;
		canAnoUn=false;
		// Plays at double the given volume, and each play draws a fresh cooldown from
		// randomDecimal(3.3f, 5.5f).
		SoundSystem.instance.playAudioClip(anoUnSound[lorravelTools.randomInt(0,anoUnSound.Length-1)],volume*2);
		Invoke("canAnoUnNa",lorravelTools.randomDecimal(3.3f,5.5f));
	}
	private void canAnoUnNa(){canAnoUn=true;}
	
	public void playArayKoSound(){
		if (!canAray || nagsasalitaPaSiManulak||nagsasalitaAngGirlStation) return;
		canAray=false;
		SoundSystem.instance.playAudioClip(araykoSound[lorravelTools.randomInt(0,araykoSound.Length-1)]);
		Invoke("canArayNa",lorravelTools.randomInt(7,11));				
	}
	private void canArayNa(){canAray=true;}
	
	public void playDeadSound(){
		if (!canDeads || nagsasalitaPaSiManulak ||nagsasalitaPaAngTagaNexSt||nagsasalitaAngGirlStation) return;
		canDeads=false;
		SoundSystem.instance.playAudioClip(dead[lorravelTools.randomInt(0,dead.Length-1)],1.2f);
		Invoke("canDeadNa",4f);		}
	private void canDeadNa(){canDeads=true;}

	/// <summary>
	/// Checks the dead cooldown and the speaking flags, but it neither clears canDeads nor
	/// schedules a callback, so it can play on every call while they allow it.
	/// </summary>
	public void playGirldDead(){
		if (!canDeads || nagsasalitaPaSiManulak ||nagsasalitaPaAngTagaNexSt||nagsasalitaAngGirlStation) return;
		SoundSystem.instance.playAudioClip(girlDead,1f);
	}
	
	
	/// <summary>
	/// Ignores the other speakers. Lines that check nagsasalitaPaAngTagaNexSt stay blocked for 3
	/// seconds, and this line must wait 15 seconds before it can play again.
	/// </summary>
	public void playAngTagalPaNgNextStation(){
		if (!canAngTagalPa) return;
		nagsasalitaPaAngTagaNexSt=true;
		canAngTagalPa=false;
		SoundSystem.instance.playAudioClip(angTagalPaSound[lorravelTools.randomInt(0,angTagalPaSound.Length-1)],1.2f);
		Invoke("canAngTgalpaNa",15f);
		Invoke("tposNamagsalitaNgTagalNextSt",3);
	}
	
	private void tposNamagsalitaNgTagalNextSt(){
		nagsasalitaPaAngTagaNexSt=false;
	}
	
	private void canAngTgalpaNa(){	
		canAngTagalPa=true;
	}
	
	/// <summary>
	/// Cooldown is 33 to 40 seconds. A 3 second speaking window silences the anoUn, aray, dead,
	/// masikip, sisingit, bruha and masikipFat lines.
	/// </summary>
	public void playWagKangManulakMasikipNaNga(){
		if (!canManulak ||nagsasalitaPaAngTagaNexSt||nagSasalitapaSingit||nagsasalitaAngGirlStation) return;
		canManulak=false;
		SoundSystem.instance.playAudioClip(wagManulak[lorravelTools.randomInt(0,wagManulak.Length-1)],lorravelTools.randomDecimal(1.23f,1.55f));
	Invoke("canManulakNa",lorravelTools.randomDecimal(33,40));
		nagsasalitaPaSiManulak=true;
		Invoke("hindiNaNagsasalitaSiManulak",3f);
	}
	private void hindiNaNagsasalitaSiManulak(){nagsasalitaPaSiManulak=false;}
	private void canManulakNa(){	
		canManulak=true;
	}
	
		public void playMasikipOrSisingitPa(){
		if (!canMasikip||nagsasalitaPaSiManulak ||nagsasalitaPaAngTagaNexSt||nagSasalitapaSingit||nagsasalitaAngGirlStation) return;
		canMasikip=false;
		
		// Plays a sisingitPa clip when randomInt(1,4) returns 1, otherwise a masikip clip at a
		// random volume. Unlike playSisingitPa, it sets no speaking flag.
		if (lorravelTools.randomInt(1,4)==1)
			SoundSystem.instance.playAudioClip(sisingitPa[lorravelTools.randomInt(0,sisingitPa.Length-1)]	);
		else
			SoundSystem.instance.playAudioClip(masikip[lorravelTools.randomInt(0,masikip.Length-1)],lorravelTools.randomDecimal(0.77f,1f));

		Invoke("canMasikipNa",lorravelTools.randomDecimal(12f,17f));
	}
	private void canMasikipNa(){	
		canMasikip=true;
	}
	
	public void playSisingitPa(){ if (!canSisingit||nagsasalitaPaSiManulak ||nagsasalitaPaAngTagaNexSt||nagsasalitaAngGirlStation) return;
		canSisingit=false;
		nagSasalitapaSingit=true;
		SoundSystem.instance.playAudioClip(sisingitPa[lorravelTools.randomInt(0,sisingitPa.Length-1)]	);
	Invoke("canSisingtNa",lorravelTools.randomDecimal(12f,20f));
		
		// Cancelling first restarts the 2.5 second speaking window, so a callback left from an
		// earlier call cannot clear the flag early.
		CancelInvoke("nagsasaltaPaSingitNa");
		Invoke("nagsasaltaPaSingitNa",2.5f);
	}

	private void nagsasaltaPaSingitNa(){nagSasalitapaSingit=false;}
	
	
	
	private void canSisingtNa(){	
		canSisingit=true;
	}
	
	
	public void playBagongSakay(){if (!canBaongSakay)return;//first batch
		canBaongSakay=false;
		
		
		  
		// Example: counter 3 is odd, so the first batch plays at volume 3.5. With 4 clips and
		// cntBgongSkay at 4, the index wraps to 0, clip 0 plays and the index is left at 1.
		int alternate=1;
		
		if (bagongSakayCounter%2==0)
		{alternate=2;}else alternate=1;
		
		
		if (alternate==1)
		{
			if (cntBgongSkay>firstBatchBagongSakay.Length-1)
				cntBgongSkay=0;
			SoundSystem.instance.playAudioClip(firstBatchBagongSakay[cntBgongSkay],3.5f,false);
			
			cntBgongSkay++;
		}
		
		if (alternate==2)
		{
			// Because the index is shared, switching batches keeps the position reached in the
			// other batch, unless it lies past this batch's end.
			if (cntBgongSkay>secondBatchBagongSakay.Length-1)
				cntBgongSkay=0;
			SoundSystem.instance.playAudioClip(secondBatchBagongSakay[cntBgongSkay],4f,false);
			
			cntBgongSkay++;
		}
		
		
		 
		Invoke("canBagongSakayNa",lorravelTools.randomDecimal(3.3f,7f));
	}
	
	public void canBagongSakayNa(){canBaongSakay=true;}
	
	/// <summary>
	/// Ignores all speaking flags and uses a fixed 7 second cooldown.
	/// </summary>
	public void playGirlManingitSound(){if (!canManingitGirl)return;
		canManingitGirl=false;
		SoundSystem.instance.playAudioClip(maningitGirlSound	,2);
		Invoke("canManingitGirlNa",7);
	}
	
	private void canManingitGirlNa(){canManingitGirl=true;}
	
	public void playGirlBruha(){
		if (!canBruha || nagsasalitaPaSiManulak ||nagsasalitaPaAngTagaNexSt||nagsasalitaAngGirlStation) return;
	canBruha=false;
		SoundSystem.instance.playAudioClip(bruhaSound	,2.33f);
		Invoke("canBruhaNa",lorravelTools.randomInt(25,33));
	}
	
	private void canBruhaNa(){canBruha=true;}
	
	public void playMasikipFat(){if (!canMasikipFat ||nagsasalitaPaSiManulak ||nagsasalitaPaAngTagaNexSt||nagsasalitaAngGirlStation) return;
		canMasikipFat=false;
		SoundSystem.instance.playAudioClip(masikipFatSound,0.7f);
		Invoke("canMasikipFatNa",lorravelTools.randomDecimal(20f,25f));
	}
	private void canMasikipFatNa(){canMasikipFat=true;}
	
	
	
	
	/// <summary>
	/// Lowers the music, marks the announcement and plays the intro clip. After 1.7 seconds it
	/// plays the name for Station.instance.stage_num, and at 4 seconds the flag clears and the
	/// music returns to 0.77.
	/// </summary>
	public void playPaparatingNa(){gameplayMusic.volume=0.2f;
		nagsasalitaAngGirlStation=true;
		SoundSystem.instance.playAudioClip(paparatingNaSa,stationGirlVolume	);
		Invoke("playStationNme",1.7f);
		
		Invoke("hindiNaNagsslitaAngGirlStation",4);
	}
	
	public void playStationNme(){
			SoundSystem.instance.playAudioClip(StationNames[Station.instance.stage_num],stationGirlVolume	);
	}
	
	/// <summary>
	/// Indexes StationNames by the current station number, so the array needs an entry for every
	/// value that number can take.
	/// </summary>
	public void playCurrentStationNme(){
		SoundSystem.instance.playAudioClip(StationNames[Station.instance.CURRENT_STATION_NUM],stationGirlVolume	);
	}
	
	private void hindiNaNagsslitaAngGirlStation(){nagsasalitaAngGirlStation=false;gameplayMusic.volume=0.77f;}
	
	/// <summary>
	/// Lowers the music like playPaparatingNa, but the window lasts 3.3 seconds and the current
	/// station's name follows after 2 seconds.
	/// </summary>
	public void playNEXTStation(){
		nagsasalitaAngGirlStation=true;
		gameplayMusic.volume=0.2f;
		Invoke("hindiNaNagsslitaAngGirlStation",3.3f);
		SoundSystem.instance.playAudioClip(nxtStationSnd	,stationGirlVolume	);
		Invoke("playCurrentStationNme",2);
	}
	
	/// <summary>
	/// Marks the announcement for 8 seconds without lowering the music, though the end callback
	/// still sets the volume to 0.77.
	/// </summary>
	public void playMagbigayan(){
		nagsasalitaAngGirlStation=true;
		
		SoundSystem.instance.playAudioClip(magbgayanLmanangPo,stationGirlVolume*1.12f);
	Invoke("hindiNaNagsslitaAngGirlStation",8);
	}
	
	
	void Update () {
	
	}
}
