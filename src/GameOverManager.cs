/*
 * Runs the game-over screen. showGameOver reads the saved age, stops sounds, fades to black and
 * sets up the candle digits, station billboard and train. It then schedules later steps with
 * Invoke: the score, counters and restart controls appear, and the spawned character and the train
 * move. Those steps are named by strings, so renaming a scheduled method breaks its step.
 * restartGame fades back in, removes the character clone and, 0.77 s later, hides the non-UI
 * screen and calls GameVars.restartGame.
 */
using UnityEngine;
using UnityEngine.UI;
using lorravelSpace;

public class GameOverManager : MonoBehaviour {
    /// <summary>
    /// Assigned only in Start through FindObjectOfType, so it stays null until this component's
    /// Start has run.
    /// </summary>
    public static GameOverManager instance;
    public int howManyDigit;
    /// <summary>
    /// The default is overwritten in showGameOver. PlayerPrefs.GetInt returns 0 for a missing key,
    /// which updateCandle shows as a single "0" candle.
    /// </summary>
    public int howOldAreYou = 2;

    /// <summary>
    /// Indexed by digit count minus one. Because updateCandle clamps the age to 99999, five entries
    /// cover every positive age.
    /// </summary>
    public GameObject[] candleDigitObj;

    void Start()
    {
        instance = FindObjectOfType(typeof(GameOverManager)) as GameOverManager;

    }

    public GameObject newContxt, cake, tapRestart, SCORE, survivorCounter, duckCounter;
    public GameObject[] scoringBuset;
    public Text duckTxt, survTxt;
    public GameObject BUTTON_FOR_RESTART;
    public GameObject train, zombyWalk;
    public void showGameOver()
    {
        // The key is prefixed with the save file name, so each save slot keeps its own age.
        howOldAreYou = PlayerPrefs.GetInt(GameVars.instance.saveFileName + "howOldAreYou");
        SoundSystem.instance.StopAllSounds();

        Manager.instance.FADE_OUT_BLACK(1f); //black transition

        if (Station.instance.stage_num >= 14)//bank station
        {
        }

        SoundSystem.instance.playBdayMusicLoop();
        print("show gameover");

        int diffChecker = 14 - Station.instance.CURRENT_STATION_NUM; //14 is the total stations in new game
       
        newContxt.gameObject.SetActive(false);
        if (diffChecker <= 0)
        {
        }

        print("CURRENT STATION NUM"+ Station.instance.CURRENT_STATION_NUM);
        if (Station.instance.CURRENT_STATION_NUM <= 7)
        {
            
        }
       

        // Adds to most of the delays below. For example, apearScore runs at 4.7 + 1.2 = 5.9 s,
        // showSurvCounter at 6.5 s, showDuckCounter at 7.1 s and showTap at 8.2 s. Invoke counts
        // scaled game time.
        float showingTime = 1.2f; //its the delay time

        
        
        Invoke("alphaWordLstSt", 2f + showingTime);
        Invoke("alphaWordsStatioNme", 3.3f + showingTime);

        
        tapRestart.SetActive(false);
        
        // Must run after howOldAreYou is reloaded above, or the candles show the previous value.
        updateCandle();
        SCORE.SetActive(true);
        survivorCounter.SetActive(false);
        duckCounter.SetActive(false);
        BUTTON_FOR_RESTART.SetActive(false);
        // Sets every score text to alpha 0 at once, so apearScore can fade them back in at 5.9 s.
        tweenScore();
        Upgrades.instance.notifyAlertGameOver.SetActive(true);

        Invoke("showTap", 7f + showingTime);
        Invoke("apearScore", 4.7f + showingTime);
        Invoke("showSurvCounter", 5.3f + showingTime);
        Invoke("showDuckCounter", 5.9f + showingTime);
        // At 3.53 s the black fade object is switched off, after the fade-out has had time to
        // play.
        Invoke("disableBlackBecauseICannotPress", 2.33f + showingTime);
        Invoke("showItBaby", 5f + showingTime);


        GameVars.instance.updateDuckNotifyCounter();
        

        //show tutorial arrow for the duck
        if (PlayerPrefs.GetInt(GameVars.instance.saveFileName + "tutorialArrowPop") == 1)
        {
            arrowPopDuckTutorial.SetActive(false);
        }else
        {
            arrowPopDuckTutorial.SetActive(true);
        }


        //train anim
        train.setGameObjectX(202f);
        train.tweenPosition(2f, 216f, train.transform.localPosition.y, 0.77f, "circ");

        //move to left zombies so when the train move it will look like they are running
        zombyWalk.setGameObjectX(-332.72f);


        //run man run, jk its time to leave the train
        Invoke("alisNaTren", 5f);

        
        // Station names are 1-based while the array is 0-based, so station 3 lights
        // stationNames[2]. Every name is hidden first, so only one stays visible.
        Manager.instance.gameOverScreenNotUI.SetActive(true);


        //station names and billboard
        billboard.SetActive(true);
        // stationNames needs at least CURRENT_STATION_NUM entries, or the index below goes out of
        // range.
        for(int tt=0; tt <= stationNames.Length-1; tt++)
        { 
            stationNames[tt].gameObject.SetActive(false);
        }
        if (Station.instance.CURRENT_STATION_NUM >= 1) //from the start off the game stay in 0, to start we must set to 1 they thought
        {
            stationNames[Station.instance.CURRENT_STATION_NUM - 1].gameObject.SetActive(true);
        }
        
        // Station 0 shows no name, and the billboard is hidden as well.
        if (Station.instance.CURRENT_STATION_NUM == 0) //going to tutorial no more station names and no more bilboard
        {
            billboard.SetActive(false);
        }


        // Spawns the character clone that labasNa later moves into the other container.
        putCharacterOnTrainBaby();

    }


    public GameObject arrowPopDuckTutorial;

    GameObject characterOnTrain;
    public GameObject[] stationNames;
    public GameObject billboard;

    public GameObject containerLabasTrain, containerLoobTrain;
    void putCharacterOnTrainBaby()
    {
        // Removes only the first child of each container. This clears the clone left by an earlier
        // game over before a new one is made.
        if (containerLabasTrain.transform.childCount >= 1)
        {
            Destroy(containerLabasTrain.transform.GetChild(0).gameObject);
        }

        if (containerLoobTrain.transform.childCount >= 1)
        {
            Destroy(containerLoobTrain.transform.GetChild(0).gameObject);
        }
        

        //lood
        characterOnTrain = Instantiate(CharacterManager.instance.mainCharacters[CharacterManager.instance.CHAR_KIND].characterGaf);
        characterOnTrain.transform.SetParent(containerLoobTrain.transform);
        // The sort layer and value are changed and then reload is called, so the clip is rebuilt
        // with them.
        characterOnTrain.GetComponent<GAF.Core.GAFMovieClip>().settings.spriteLayerName = "Default";
        characterOnTrain.GetComponent<GAF.Core.GAFMovieClip>().settings.spriteLayerValue = 9;
        characterOnTrain.GetComponent<GAF.Core.GAFMovieClip>().reload();
        characterOnTrain.GetComponent<GAF.Core.GAFMovieClip>().gotoAnimationByName("zombie", true);

        // Position and scale for each character kind. Kinds other than 0, 1 and 2 keep the
        // prefab's own transform.
        switch(CharacterManager.instance.CHAR_KIND)
        {
            case 0:
                characterOnTrain.setGameObjectXY(-334.93f, -191.18f);
                lorravelTools.setScaleXY(characterOnTrain, 0.3f, 0.3f);
                break;

            case 1:
                characterOnTrain.setGameObjectXY(-334.7f, -190.72f);
                lorravelTools.setScaleXY(characterOnTrain, 0.31f, 0.31f);
                break;

            case 2:
                characterOnTrain.setGameObjectXY(-335.22f, -192.18f);
                lorravelTools.setScaleXY(characterOnTrain, 0.311f, 0.311f);
                break;
        }

        //labas
        Invoke("labasNa", 4f);
        
        
    }

    /// <summary>
    /// Runs 4 s after putCharacterOnTrainBaby and uses the characterOnTrain it stored. The clone
    /// moves under containerLabasTrain with sprite value 3 instead of 9 and takes new offsets for
    /// each kind.
    /// </summary>
    void labasNa()
    {
        SoundSystem.instance.playAudioClip(SoundSystem.instance.doorOpenSound, 0.25f, false);

        characterOnTrain.transform.SetParent(containerLabasTrain.transform);
        characterOnTrain.GetComponent<GAF.Core.GAFMovieClip>().settings.spriteLayerName = "Default";
        characterOnTrain.GetComponent<GAF.Core.GAFMovieClip>().settings.spriteLayerValue = 3;
        characterOnTrain.GetComponent<GAF.Core.GAFMovieClip>().reload();

        switch (CharacterManager.instance.CHAR_KIND)
        {
            case 0:
                characterOnTrain.setGameObjectXY(-0.57f, 2.23f);
                lorravelTools.setScaleXY(characterOnTrain, 0.5f, 0.5f);
                break;

            case 1:
                characterOnTrain.setGameObjectXY(0.14f, 2.78f);
                lorravelTools.setScaleXY(characterOnTrain, 0.49f, 0.49f);
                break;

            case 2:
                characterOnTrain.setGameObjectXY(-1.11f, 0.59f);
                lorravelTools.setScaleXY(characterOnTrain, 0.5f, 0.5f);
                break;
        }

    }


    /// <summary>
    /// Scheduled at 5 s without showingTime. It plays the subway sound and tweens the train out to
    /// x = 297.
    /// </summary>
    void alisNaTren(){ SoundSystem.instance.playAudioClip(SubwayManager.instance.sound, 0.33f, false); train.tweenPosition(3.3f, 297, train.transform.localPosition.y, 0f, "expo", false, true); }


    public void showSurvCounter()
    {
        survivorCounter.SetActive(true);
        survTxt.text = "= " + GameVars.instance.survivorCount;
    }

    public void showDuckCounter()
    {
        duckCounter.SetActive(true);
        // Shows badges times station number plus one. For example, 3 badges at station 4 shows "=
        // 3 x 5".
        duckTxt.text = "= " + GameVars.instance.st_badges + " x " + (Station.instance.CURRENT_STATION_NUM + 1);

        // The restart button appears together with the duck counter, at 7.1 s.
        BUTTON_FOR_RESTART.SetActive(true);
    }



    private void showItBaby()
    {
        newContxt.gameObject.SetActive(true);
    }

    void tweenScore()
    {
        // A duration of 0 makes the fade to transparent immediate.
        for (int i = 0; i <= scoringBuset.Length - 1; i++)
        {
            scoringBuset[i].GetComponent<Text>().CrossFadeAlpha(0, 0.0f, false);
        }
    }

    void apearScore()
    {
        for (int i = 0; i <= scoringBuset.Length - 1; i++)
        {
            scoringBuset[i].GetComponent<Text>().CrossFadeAlpha(1, 0.25f, false);
        }
    }

    void showTap()
    {
        tapRestart.SetActive(true);
    }

    void tweenCake() { lorravelTools.tweenPosition(cake, 3f, cake.transform.position.x, 270f, 0.7f, "bounce"); }

    void alphaWordsStatioNme()
    {
    }

    

    /// <summary>
    /// Only containerLabasTrain is cleared here because labasNa has already moved the clone there.
    /// containerLoobTrain is cleared the next time putCharacterOnTrainBaby runs.
    /// </summary>
    public void restartGame()
    {
        Manager.instance.FADE_IN_BLACK(0.12f);

        if (containerLabasTrain.transform.childCount >= 1)
        {
            Destroy(containerLabasTrain.transform.GetChild(0).gameObject);
        }


        // The 0.77 s delay is longer than the 0.12 s fade, so the screen switch happens behind
        // black.
        Invoke("restartNow", 0.77f);
    }
    void restartNow()
    {
        Manager.instance.gameOverScreenNotUI.SetActive(false);
        GameVars.instance.restartGame();
    }

    void alphaWordLstSt()
    {
    }

    void disableBlackBecauseICannotPress()
    {
        Manager.instance.blackFade.gameObject.SetActive(false);
    }

    

    void updateCandle()
    {
        // The clamp keeps the age at no more than five digits, matching the candleDigitObj
        // entries.
        if (howOldAreYou >= 99999)
        {
            howOldAreYou = 99999;
        }

        // For example, age 42 gives "42", length 2, so only candleDigitObj[1] is enabled.
        howManyDigit = howOldAreYou.ToString().Length;
        //set all digits false then we will just enable one at the end of this methodsssss
        for (var b = 0; b <= candleDigitObj.Length - 1; b++)
        {
            candleDigitObj[b].gameObject.SetActive(false);
        }
        candleDigitObj[howManyDigit - 1].gameObject.SetActive(true);


        // Digit j lives under "candleNumbers{j+1}". All ten "candle (k)" children are hidden, then
        // the one named after the digit character is shown. For 42 that is candleNumbers1/candle
        // (4) and candleNumbers2/candle (2).
        for (int j = 0; j < howManyDigit; j++)
        {
            string ageDigits = howOldAreYou.ToString();

            //first set all this candle digit false
            for (int k = 0; k <= 9; k++)
            {
                // The Find check skips candle children that are missing instead of throwing.
                if (candleDigitObj[howManyDigit - 1].transform.Find("candleNumbers" + (j + 1) + "/candle (" + k + ")"))
                {
                    candleDigitObj[howManyDigit - 1].transform.Find("candleNumbers" + (j + 1) + "/candle (" + k + ")").gameObject.SetActive(false);
                }
            }

            //then set one of them true
            if (candleDigitObj[howManyDigit - 1].transform.Find("candleNumbers" + (j + 1) + "/candle (" + ageDigits[j] + ")"))
            {
                candleDigitObj[howManyDigit - 1].transform.Find("candleNumbers" + (j + 1) + "/candle (" + ageDigits[j] + ")").gameObject.SetActive(true);
            }
        }//end of for loop goint to display all candles
    }

    void Update()
    {
    }

    
    
}
