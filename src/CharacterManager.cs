/*
 * Keeps track of which of three playable characters is active, saves that choice in PlayerPrefs
 * under a key prefixed by GameVars.instance.saveFileName, and lets the shop window buy and select
 * characters. Each USE_ method clears the container, spawns the chosen prefab from mainCharacters
 * under gafParent, and hands its animation clip and lamangLoob parts to Duterte.instance, so
 * whichever USE_ method ran last decides what Duterte draws. The buy and select handlers wrap
 * those methods with coin checks, unlock flags, highlight movement and sounds. openWindow clears
 * nagChange and the USE_ methods set it, so closeWindow restarts the main menu only when the kind
 * changed while the window was open.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterManager : MonoBehaviour {

    /// <summary>
    /// Index of the active character, 0, 1 or 2, used both as the saved value and as the index into
    /// mainCharacters.
    /// </summary>
    public int CHAR_KIND;

    public GameObject screen;

    /// <summary>
    /// Highlight moved to the chosen slot's selectedPosX by the select, buy and openWindow
    /// handlers.
    /// </summary>
    public GameObject selectedGreyBox;
    public GameObject iconButton;

    /// <summary>
    /// Container for the spawned character; every USE_ method destroys its children before adding a
    /// new one.
    /// </summary>
    public GameObject gafParent;

    /// <summary>
    /// Per-character shop entry, where indices 0, 1 and 2 match CHAR_KIND. The buy methods read
    /// price from its Text with int.Parse, so the label must hold only an integer or the purchase
    /// throws.
    /// </summary>
    [System.Serializable]
    public class MainChar {
        public GameObject characterGaf;
        public float selectedPosX;
        public Text price;
        public GameObject lockedStatus;
    }
    public MainChar[] mainCharacters;


    /// <summary>
    /// Set when a USE_ method switches to a different kind; cleared by openWindow and read by
    /// closeWindow.
    /// </summary>
    private bool nagChange;

    //--------------------------
    public static CharacterManager instance;

	// Use this for initialization
	void Start () {
        instance = FindObjectOfType(typeof(CharacterManager)) as CharacterManager;

        // PlayerPrefs.GetInt returns 0 when the key is absent, so a new save starts on kind 0.
        CHAR_KIND = PlayerPrefs.GetInt(GameVars.instance.saveFileName + "save_character");
        
    }

    /// <summary>
    /// Rebuilds the saved character; a CHAR_KIND other than 0, 1 or 2 spawns nothing.
    /// </summary>
    public void LOAD_PREV_USED_CHARACTER() {
        switch (CHAR_KIND) {
            case 0:
                USE_ALINGd();
                break;
            case 1:
                USE_LOLA();
                break;
            case 2:
                USE_BOUNCER();
                break;
        }
    }


    public void USE_LOLA() {

        removeAllInCharacterContainer();

        // Compared before CHAR_KIND is overwritten, so reselecting the current character leaves
        // nagChange as it was.
        if (CHAR_KIND != 1)
        {
            nagChange = true;
        }

        CHAR_KIND = 1;

        PlayerPrefs.SetInt(GameVars.instance.saveFileName + "save_character", CHAR_KIND);

        // The prefab root is read below for a GAFMovieClip and a lamangLoob; GetComponent returns
        // null when one is missing, and the lamangLoob field reads would then throw.
        GameObject newCharacter = Instantiate(mainCharacters[CHAR_KIND].characterGaf);
        newCharacter.transform.SetParent(gafParent.transform);
        
        // Offsets differ per character: (-1.06, 1.03) here, (-3.14, -3.45) for index 2 and (-1.15,
        // -0.06) for index 0.
        lorravelTools.setGameObjectXY(newCharacter, -1.06f, 1.03f, true);
        lorravelTools.setScaleXY(newCharacter, 1, 1);


        Duterte.instance.myGafSpriteAnim = newCharacter.GetComponent<GAF.Core.GAFMovieClip>();

        Duterte.instance.SET_FRAMES_LOLA();
        Duterte.instance.SET_GAF_ANIM_TRIGGERS();

        // Collider width is per character (1.5 here, 2 for index 2, 1.4 for index 0) while height
        // stays 5.02; the Vector3 converts to the Vector2 size, dropping z.
        GameVars.instance.duterte.GetComponent<BoxCollider2D>().size = new Vector3(1.5f, 5.02f, 1);

        Duterte.instance.phone = newCharacter.GetComponent<lamangLoob>().phone;
        Duterte.instance.nightVissionOnFaceAttack = newCharacter.GetComponent<lamangLoob>().nVissionAttack;
        Duterte.instance.nightVissionOnFaceNormal = newCharacter.GetComponent<lamangLoob>().nVissionNormal;
        Duterte.instance.ugatAttack = newCharacter.GetComponent<lamangLoob>().ugatAttack;
        Duterte.instance.ugatNormal = newCharacter.GetComponent<lamangLoob>().ugatNormal;

        Duterte.instance.myGafSpriteAnim.gotoAnimationByName("idle_pamalo", true);
    }

    void removeAllInCharacterContainer() {
        for (int i = 0; i <= gafParent.transform.childCount - 1; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount and the child indices
            // stay stable while this loop walks forward.
            Destroy(gafParent.transform.GetChild(i).gameObject);
        }
    }


    public void USE_BOUNCER() {

        removeAllInCharacterContainer();

        if (CHAR_KIND != 2)
        {
            nagChange = true;
        }

        CHAR_KIND = 2;

        PlayerPrefs.SetInt(GameVars.instance.saveFileName + "save_character", CHAR_KIND);

        GameObject newCharacter = Instantiate(mainCharacters[CHAR_KIND].characterGaf);
        newCharacter.transform.SetParent(gafParent.transform);

        lorravelTools.setGameObjectXY(newCharacter, -3.14f, -3.45f, true);
        lorravelTools.setScaleXY(newCharacter, 1, 1);

        Duterte.instance.myGafSpriteAnim = newCharacter.GetComponent<GAF.Core.GAFMovieClip>();

        Duterte.instance.SET_FRAMES_BOUNCER();
        Duterte.instance.SET_GAF_ANIM_TRIGGERS();

        GameVars.instance.duterte.GetComponent<BoxCollider2D>().size = new Vector3(2f, 5.02f, 1);

        Duterte.instance.phone = newCharacter.GetComponent<lamangLoob>().phone;
        Duterte.instance.nightVissionOnFaceAttack = newCharacter.GetComponent<lamangLoob>().nVissionAttack;
        Duterte.instance.nightVissionOnFaceNormal = newCharacter.GetComponent<lamangLoob>().nVissionNormal;
        Duterte.instance.ugatAttack = newCharacter.GetComponent<lamangLoob>().ugatAttack;
        Duterte.instance.ugatNormal = newCharacter.GetComponent<lamangLoob>().ugatNormal;

        Duterte.instance.myGafSpriteAnim.gotoAnimationByName("idle_pamalo", true);
    }

    public void USE_ALINGd()
    {

        removeAllInCharacterContainer();

        if (CHAR_KIND != 0)
        {
            nagChange = true;
        }

        CHAR_KIND = 0;
        PlayerPrefs.SetInt(GameVars.instance.saveFileName + "save_character", CHAR_KIND);

        
        GameObject newCharacter = Instantiate(mainCharacters[CHAR_KIND].characterGaf);
        newCharacter.transform.SetParent(gafParent.transform);

        lorravelTools.setGameObjectXY(newCharacter, -1.15f, -0.06f, true);
        lorravelTools.setScaleXY(newCharacter, 1, 1);

        Duterte.instance.myGafSpriteAnim = newCharacter.GetComponent<GAF.Core.GAFMovieClip>();

        Duterte.instance.SET_FRAMES_MOMMYD();
        Duterte.instance.SET_GAF_ANIM_TRIGGERS();

        GameVars.instance.duterte.GetComponent<BoxCollider2D>().size = new Vector3(1.4f, 5.02f, 1);

        Duterte.instance.phone = newCharacter.GetComponent<lamangLoob>().phone;
        Duterte.instance.nightVissionOnFaceAttack = newCharacter.GetComponent<lamangLoob>().nVissionAttack;
        Duterte.instance.nightVissionOnFaceNormal = newCharacter.GetComponent<lamangLoob>().nVissionNormal;
        Duterte.instance.ugatAttack = newCharacter.GetComponent<lamangLoob>().ugatAttack;
        Duterte.instance.ugatNormal = newCharacter.GetComponent<lamangLoob>().ugatNormal;

        Duterte.instance.myGafSpriteAnim.gotoAnimationByName("idle_pamalo", true);
    }

    //--------------------------

    public void buyBouncer() {
        // Coins are compared with the price parsed from the label; for example 500 coins against a
        // price of 300 passes, and minusDuck then takes 300.
        if (Manager.instance.TOTAL_DUCK >= int.Parse(mainCharacters[2].price.text)) {
            Manager.instance.minusDuck(int.Parse(mainCharacters[2].price.text));
            // The highlight moves and USE_BOUNCER runs before the unlock flag is saved.
            lorravelTools.setGameObjectX(selectedGreyBox, mainCharacters[2].selectedPosX, true);
            USE_BOUNCER();
            mainCharacters[2].lockedStatus.SetActive(false);
            // This flag is what select_bouncer and openWindow read later.
            PlayerPrefs.SetInt(GameVars.instance.saveFileName + "bouncer_unlocked", 1);
            SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1, false);
        }
        else
        {
            Upgrades.instance.warningNoMoney();
        }
    }

    public void buyLola() {
        if (Manager.instance.TOTAL_DUCK >= int.Parse(mainCharacters[1].price.text)) {
            Manager.instance.minusDuck(int.Parse(mainCharacters[1].price.text));
            lorravelTools.setGameObjectX(selectedGreyBox, mainCharacters[1].selectedPosX, true);
            USE_LOLA();
            mainCharacters[1].lockedStatus.SetActive(false);
            PlayerPrefs.SetInt(GameVars.instance.saveFileName + "lola_unlocked", 1);
            SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1, false);
        }
        else
        {
            Upgrades.instance.warningNoMoney();
        }
    }

    /// <summary>
    /// Index 0 has no unlock check and can be selected at any time.
    /// </summary>
    public void select_alingD() {
        USE_ALINGd();
        lorravelTools.setGameObjectX(selectedGreyBox, mainCharacters[0].selectedPosX, true);

        SoundSystem.instance.playAudioClip(SoundSystem.instance.soundPopUp,1,false);
    }

    public void select_lola() {

        // Any nonzero flag counts as unlocked here, while openWindow hides the lock only for
        // exactly 1.
        if (PlayerPrefs.GetInt(GameVars.instance.saveFileName + "lola_unlocked") != 0)
        {
            USE_LOLA();
            lorravelTools.setGameObjectX(selectedGreyBox, mainCharacters[1].selectedPosX, true);

            SoundSystem.instance.playAudioClip(SoundSystem.instance.soundPopUp, 1, false);
        }else {
            return;
        }
        
    }

    public void select_bouncer() {
        if (PlayerPrefs.GetInt(GameVars.instance.saveFileName + "bouncer_unlocked") != 0) {
            USE_BOUNCER();
            lorravelTools.setGameObjectX(selectedGreyBox, mainCharacters[2].selectedPosX, true);

            SoundSystem.instance.playAudioClip(SoundSystem.instance.soundPopUp, 1, false);
        }else {
            return;
        }
    }
    //--------------------------

    public void closeWindow() {
        // Shows the banner again that openWindow hid.
        GameVars.instance.adMob.showBannerAds();
        screen.SetActive(false);

        // The main menu is rebuilt only when a USE_ method actually switched kinds.
        if (nagChange == true) {
            MainMenuManager.instance.startMainMenu();
        }
    }

    public void openWindow() {

        // Does nothing while GameVars.instance.napindutNaUngStart is set.
        if (GameVars.instance.napindutNaUngStart) return;
        GameVars.instance.adMob.hideBannerAds();
        screen.SetActive(true);
        // Cleared here so closeWindow sees only changes made since this opening.
        nagChange = false;

        if (PlayerPrefs.GetInt(GameVars.instance.saveFileName + "lola_unlocked") == 1) {
            mainCharacters[1].lockedStatus.SetActive(false);
        }
        if (PlayerPrefs.GetInt(GameVars.instance.saveFileName + "bouncer_unlocked") == 1) {
            mainCharacters[2].lockedStatus.SetActive(false);
        }


        SoundSystem.instance.playAudioClip(SoundSystem.instance.soundTabClick,1,false);


        // Places the highlight on the slot of the current CHAR_KIND.
        lorravelTools.setGameObjectX(selectedGreyBox,mainCharacters[CHAR_KIND].selectedPosX,true);
    }


    void Update () {
	
	}
}
