/*
 * Runs the dark subway stretch. turnOnSubway calls GO_TO_SUBWAY and schedules SUBWAY_FINISH.
 * GO_TO_SUBWAY darkens the scene, shows the title text and lights enemy eyes. While
 * GameVars.ON_THE_SUBWAY is set, sparkGun and explostionLightVisible lift the darkness briefly and
 * hide eyes. Timers then restore the darkness and eyes. isFlasingGun and hasExplosionLight keep
 * overlapping flashes from restarting.
 */
using UnityEngine;
using UnityEngine.UI; // gui

/// <summary>
/// subway manager.
/// </summary>

public class SubwayManager : MonoBehaviour {

    public GameObject SUBWAY_OBJECTS, subwayDarkBlack, subwaySpark, explosionSpark;
    public static SubwayManager instance;
    public Text subwayText;
    public AudioClip sound;
    public bool isFlasingGun = false;
    // Use this for initialization
    void Start () {

        // Other classes reach this through instance, which is set only once Start has run.
        instance = FindObjectOfType(typeof(SubwayManager)) as SubwayManager;
    }

    /// <summary>
    /// 1x subway apear
    /// </summary>
    public void turnOnSubway(int subwayLengthInSec)
    {
        GO_TO_SUBWAY();

        // The finish timer is scheduled even when GO_TO_SUBWAY returns early on CHEAT_IS_ON, so
        // SUBWAY_FINISH still runs.
        Invoke("SUBWAY_FINISH", subwayLengthInSec);
    }

    /// <summary>
    /// Reset subway
    /// </summary>
    public void TURN_OFF_SUBWAY()
    {
        // A full reset: cancels every subway timer, including the text fades, and leaves
        // subwayDarkBlack on without fading out.
        CancelInvoke("doneExplosion");
        CancelInvoke("showEnemyEye");
        CancelInvoke("litawEyesEnemy");
        CancelInvoke("enableBlack");
        CancelInvoke("fadeSubwayText");
        CancelInvoke("fadeInSubwayText");
        CancelInvoke("SUBWAY_FINISH");
        this.hasExplosionLight = false;
        isFlasingGun = false;
        GameVars.instance.ON_THE_SUBWAY = false;

        subwayText.gameObject.SetActive(false);
        this.subwaySpark.SetActive(false);
        this.explosionSpark.SetActive(false);
        this.subwayDarkBlack.SetActive(true);
        this.hideAllEnemyEye();
        SUBWAY_OBJECTS.SetActive(false);
        GameVars.instance.NIGH_VISSION_OFF();

    }


    private void nightVisionOn()
    {

        // Tints every SpriteRenderer in the scene green.
        SpriteRenderer[] spriteRenderers = FindObjectsOfType(typeof(SpriteRenderer)) as SpriteRenderer[];
        foreach (SpriteRenderer item in spriteRenderers)
            item.color = Color.green;

    }

    public void GO_TO_SUBWAY()
    {
        if (Manager.instance.CHEAT_IS_ON) return;
        Manager.instance.showNVTutorial();


        SoundSystem.instance.playAudioClip(sound, 1f, false);
        isFlasingGun = false;
        GameVars.instance.ON_THE_SUBWAY = true;

        this.subwaySpark.SetActive(true);

        // With night vision on, SUBWAY_OBJECTS stays hidden.
        if (GameVars.instance.isNightVisionOn) {
            SUBWAY_OBJECTS.SetActive(false);
        }
        else {
            SUBWAY_OBJECTS.SetActive(true);

        }


        subwayDarkBlack.SetActive(true);

        // Text fades in from 0.77 s, and the enemy eyes appear at 1 s.
        Invoke("litawEyesEnemy", 1f);
        Invoke("fadeInSubwayText", .77f);

    }


    void fadeInSubwayText()
    {
        subwayText.gameObject.SetActive(true);
        // Alpha is forced to 0 instantly so the fade always starts from invisible. The text fades
        // in over 2.33 s and starts fading out 5.5 s later.
        subwayText.CrossFadeAlpha(0, 0, false);
        subwayText.CrossFadeAlpha(1, 2.33f, false);
        Invoke("fadeSubwayText", 5.5f);

    }

    void fadeSubwayText()
    {
        subwayText.CrossFadeAlpha(0, 2.33f, false);

    }

    private void litawEyesEnemy()
    {
        subwaySpark.SetActive(true);
        // all good zomby shows eyes
        GameObject[] returnenemy = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= returnenemy.Length - 1; i++) {
            // Every enemy-tagged object must carry an Enemy.
            returnenemy[i].GetComponent<Enemy>().ON_SUBWAY();
        }

    }

    /// <summary>
    /// gun flash lights up the subway.
    /// </summary>

    public void sparkGun()
    {
        // Ignored off the subway, during a flash or with night vision, so rapid fire cannot
        // restart a flash.
        if (!GameVars.instance.ON_THE_SUBWAY || isFlasingGun || GameVars.instance.isNightVisionOn) return;

        isFlasingGun = true;

        GameObject[] monsters = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= monsters.Length - 1; i++) {
            monsters[i].GetComponent<Enemy>().hideEye();
        }


        this.explosionSpark.SetActive(false);
        subwaySpark.SetActive(true);
        subwaySpark.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, lorravelTools.randomDecimal(.7f, 1f));
        subwayDarkBlack.SetActive(false);

        //handgun flashes longer.
        if (GameVars.instance.isHandgun) {
            // The handgun lifts the darkness for 0.12 s, other guns for 0.05 s.
            Invoke("enableBlack", .12f);
        }
        else {
            Invoke("enableBlack", .05f);
        }

    }

    private void enableBlack()
    {

        isFlasingGun = false;
        // Cancelling first means each flash pushes the eyes back, so they return 0.55 s after the
        // last flash.
        CancelInvoke("showEnemyEye");
        Invoke("showEnemyEye", .55f);
        subwayDarkBlack.SetActive(true);

    }

    private void showEnemyEye()
    {
        // Eyes stay hidden while night vision is on.
        if (GameVars.instance.isNightVisionOn) return;
        GameObject[] monsters = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= monsters.Length - 1; i++) {
            monsters[i].GetComponent<Enemy>().showEye();
        }
    }

    public void hideAllEnemyEye()
    {

        GameObject[] monsters = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= monsters.Length - 1; i++) {
            monsters[i].GetComponent<Enemy>().hideEye();
        }

    }

    /// <summary>
    /// explosion.
    /// </summary>

    private bool hasExplosionLight;

    public void explostionLightVisible()
    {
        // Same gate as sparkGun, but with its own flag, so an explosion can overlap a gun flash.
        if (!GameVars.instance.ON_THE_SUBWAY || hasExplosionLight || GameVars.instance.isNightVisionOn) return;
        this.hasExplosionLight = true;

        GameObject[] monsters = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i <= monsters.Length - 1; i++) {
            monsters[i].GetComponent<Enemy>().hideEye();
        }

        explosionSpark.SetActive(true);
        subwaySpark.SetActive(false);
        subwayDarkBlack.SetActive(false);
        Invoke("doneExplosion", 0.55f);

    }

    private void doneExplosion()
    {
        this.hasExplosionLight = false;
        CancelInvoke("showEnemyEye");
        // Eyes come back right after the 0.55 s explosion light ends, through a zero-delay Invoke.
        Invoke("showEnemyEye", 0);
        explosionSpark.SetActive(false);
        subwaySpark.SetActive(true);
        subwayDarkBlack.SetActive(true);
    }

    public void SUBWAY_FINISH()
    {
        CancelInvoke("doneExplosion");
        CancelInvoke("showEnemyEye");
        CancelInvoke("litawEyesEnemy");
        CancelInvoke("enableBlack");

        subwayText.gameObject.SetActive(false);

        this.hasExplosionLight = false;
        isFlasingGun = false;
        GameVars.instance.ON_THE_SUBWAY = false;
        hideAllEnemyEye();
        subwaySpark.SetActive(false);
        this.explosionSpark.SetActive(false);
        SUBWAY_OBJECTS.SetActive(false);
        GameVars.instance.NIGH_VISSION_OFF();

        // Fades out the black only while the game is still running.
        if (!GameVars.instance.isGameOver) Manager.instance.FADE_OUT_BLACK(.33f);
    }
    // Update is called once per frame

    void Update () {
	
	}

}
