/*
 * Plays the main menu intro. Start saves the zombies' resting positions, then startMainMenu moves
 * the zombies and train off to the side and tweens them back. It plays the train sound, starts
 * menu music after 3.78 s, sets the buttons and medal from saved progress, and puts the chosen
 * character in the train. startGame tweens the train out and removes that character.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour {

	public GameObject zom1;
	public GameObject zom2;
	Vector2 origZom1Pos;
	Vector2 origZom2Pos;
	public GameObject containerCharacterInsideTrain;

	public static MainMenuManager instance;

	public GameObject TRAIN;
	public GameObject zombyWalk;

	public GameObject tapToStart;

	public GameObject buttonPopcorn;
	public GameObject buttonUpgrade;

	public GameObject medalOfHonor;

	// Use this for initialization
	void Start () {
		// These positions must be captured before startMainMenu moves the zombies, because its
		// tweens bring them back to these points.
		origZom1Pos.x = zom1.transform.localPosition.x;
		origZom1Pos.y = zom1.transform.localPosition.y;
		
		origZom2Pos.x = zom2.transform.localPosition.x;
		origZom2Pos.y = zom2.transform.localPosition.y;

		// instance is only set in Start, so a script reading it before then gets null.
		instance = FindObjectOfType(typeof(MainMenuManager)) as MainMenuManager;
	}
	
	public void startMainMenu () {

		Manager.instance.mainMenuNotUISCreen.SetActive(true);

		GameVars.instance.isOnGameOverScreen = false;
		Manager.instance.FADE_OUT_BLACK(0.77f);


		SoundSystem.instance.StopAllSounds();
		
		tapToStart.SetActive(false);
		
		GameVars.instance.mainMenuGameObject.SetActive(true);
		lorravelTools.setGameObjectXY(zom1, 777, -223, true);
		lorravelTools.setGameObjectXY(zom2, -777, -205, true);
		lorravelTools.setGameObjectX(TRAIN, 200, true);
		lorravelTools.tweenPosition(zom1, 1.33f, origZom1Pos.x, origZom1Pos.y, 3.78f, "expo", true, true, "none");
		lorravelTools.tweenPosition(zom2, 0.90f, origZom2Pos.x, origZom2Pos.y, 3.88f, "expo", true, true, "none");
		
		
		SoundSystem.instance.playAudioClip(SubwayManager.instance.sound, 0.33f, false);
		Invoke("playMenuMusic", 3.78f);
		lorravelTools.tweenPosition(TRAIN, 3.3f, 247.06f, TRAIN.transform.localPosition.y, 1.2f, "circ", true, true, "none");
		
		GameVars.instance.updateDuckNotifyCounter();
		
		lorravelTools.setGameObjectX(zombyWalk, -337.54f, true);

		// PlayerPrefs returns 0 for a missing key, so a new save keeps both buttons hidden.
		if(PlayerPrefs.GetInt(GameVars.instance.saveFileName+"howOldAreYou") > 0){
			buttonPopcorn.SetActive(true);
			buttonUpgrade.SetActive(true);
		}else{
			buttonPopcorn.SetActive(false);
			buttonUpgrade.SetActive(false);
		}


		// The medal shows only when the best station reached is exactly 15.
		if(GameVars.instance.overAllBestStation == 15){
			medalOfHonor.SetActive(true);
		}else{
			medalOfHonor.SetActive(false);
		}

		putCharacterOnTrainBaby();
		
	}
	
	void putCharacterOnTrainBaby (){
		// Only the first child is removed, so a character left from an earlier menu visit is
		// replaced rather than stacked.
		if(containerCharacterInsideTrain.transform.childCount >= 1)
			Destroy(containerCharacterInsideTrain.transform.GetChild(0).gameObject);
		

		
		GameObject theCharacter = Instantiate(CharacterManager.instance.mainCharacters[CharacterManager.instance.CHAR_KIND].characterGaf);
		theCharacter.transform.SetParent(containerCharacterInsideTrain.transform);
		
		// The sorting layer and order are changed on the settings, and then reload is called
		// before the attack animation starts.
		theCharacter.GetComponent<GAF.Core.GAFMovieClip>().settings.spriteLayerName = "Default";
		theCharacter.GetComponent<GAF.Core.GAFMovieClip>().settings.spriteLayerValue = 8;
		
		theCharacter.GetComponent<GAF.Core.GAFMovieClip>().reload();
		theCharacter.GetComponent<GAF.Core.GAFMovieClip>().gotoAnimationByName("attack_pamalo", true);
		


		// Each character kind gets its own spot and scale inside the train; any other CHAR_KIND
		// keeps the position and scale it was created with.
		switch(CharacterManager.instance.CHAR_KIND){
		case 0:
			lorravelTools.setGameObjectXY(theCharacter, -351.92f, -191.19f, true);
			lorravelTools.setScaleXY(theCharacter, 0.31f, 0.31f);
			break;
		
		case 1:
			lorravelTools.setGameObjectXY(theCharacter, -351.85f, -190.81f, true);
			lorravelTools.setScaleXY(theCharacter, 0.30f, 0.30f);
			break;
		
		case 2:
			lorravelTools.setGameObjectXY(theCharacter, -352.45f, -192.27f, true);
			lorravelTools.setScaleXY(theCharacter, 0.286f, 0.286f);
			break;
		
		}
		
	}


	void playMenuMusic () {
		// Menu music restarts only when the popcorn game screen is inactive, but tap-to-start is
		// shown either way.
		if(Manager.instance.popCornGameScreen.GameScreen.gameObject.activeSelf == false) {
			SoundSystem.instance.StopAllSounds();
			SoundSystem.instance.playMainMenuMusic();
		}
		tapToStart.SetActive(true);
	}
	
	public void startGame () {
		lorravelTools.tweenPosition(TRAIN, 1.2f, 295, TRAIN.transform.localPosition.y, 0, "circ", false , true, "none");
		// The character stays visible for the first 0.5 s of the 1.2 s train tween before it is
		// removed.
		Invoke("destroyMainCharacterOnMainMenu", 0.5f);
	}
	
	void destroyMainCharacterOnMainMenu () {
		if(containerCharacterInsideTrain.transform.childCount >= 1)
			Destroy(containerCharacterInsideTrain.transform.GetChild(0).gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
