/*
 * Shows one randomly chosen sprite each time the object is enabled. On its first collision with an
 * object tagged "plato" it plays a sound and, 0.33 seconds later, spawns pooled ducks and possibly
 * bonus pickups at its position, then returns itself to the pool. The isDone flag limits each
 * activation to one such trigger, and OnEnable clears it so a reused pooled object can trigger
 * again.
 */
using UnityEngine;

public class conv_surv : MonoBehaviour
{
    //==============================================================================================================
    #region VARS
    //-------------------------------------------------------
    public GameObject[] mySprite;

    /// <summary>
    /// Set on the first qualifying collision so later hits do nothing until the object is enabled
    /// again.
    /// </summary>
    private
    bool
        isDone;

    #endregion

    //==============================================================================================================
    #region MONOS
    //-------------------------------------------------------
    void Start()
	{
        
    }
    //-------------------------------------------------------
    void Update()
    {
        
    }
    //-------------------------------------------------------
    public void OnEnable()
    {
        isDone = false;

        // Hides every sprite first so that exactly one stays visible after the pick below.
        for (int j = 0; j <= mySprite.Length - 1; j++)
        {
            mySprite[j].SetActive(false);
        }
        mySprite[lorravelTools.randomInt(0, mySprite.Length - 1)].SetActive(true);
    }
    #endregion
    //--------------------------------------------------------
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "plato" && isDone == false)
        {
            ConvertionSurvGame.instance.playPlateSound();
            // The delayed poolMe call still runs with this object's current position, because
            // isDone is already set before it fires.
            Invoke("poolMe", 0.33f);
            isDone = true;
        }
    }

    //==============================================================================================================
    #region FUNCTIONS
    //-------------------------------------------------------
    public void poolMe()
    {
        int maxDucksPop = 25;
        int minDucksPop = 15;

        // The checks run in order and later matches overwrite earlier ones, so the lowest best
        // station decides: a value of 3 passes the first three checks and ends with 33 and 35.
        if (GameVars.instance.overAllBestStation <= 5)
        {
            maxDucksPop = 25;
            minDucksPop = 27;
        }

        if (GameVars.instance.overAllBestStation <= 4)
        {
            maxDucksPop = 27;
            minDucksPop = 30;
        }

        if (GameVars.instance.overAllBestStation <= 3)
        {
            maxDucksPop = 33;
            minDucksPop = 35;
        }

        if (GameVars.instance.overAllBestStation == 2)
        {
            maxDucksPop = 35;
            minDucksPop = 40;
        }

        // This first-try case overrides every setting above.
        if (Station.instance.CURRENT_STATION_NUM <= 1 && GameVars.gameOverCount <= 1 && Manager.instance.isFirstTry == "yes")
        {
            maxDucksPop = 40;
            minDucksPop = 55;
        }

        int ducksPop = lorravelTools.randomInt(maxDucksPop, minDucksPop);
        // Because the bound is inclusive, the loop runs ducksPop + 1 times, so a roll of 30 spawns
        // 31 ducks.
        for (int i = 0; i <= ducksPop; i++)
        {
            ConvertionSurvGame.instance.addDucks();
            ConvertionSurvGame.instance.playPopDuckSound();
            ObjectPool.instance.GetObjectForType("duckConvSur", true, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), 1, false, false, false);
        }

        // Each bonus spawns only while its counter is below its cap, and the counter goes up on
        // each spawn.
        if (lorravelTools.randomInt(1, 15) == 1 && ConvertionSurvGame.instance.howManyBonusMedic > ConvertionSurvGame.instance.bonus_medicKit)
        {
            ObjectPool.instance.GetObjectForType("medicKit_pop", true, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), 1, false, false, false);
            ConvertionSurvGame.instance.bonus_medicKit++;
        }

        if (lorravelTools.randomInt(1, 10) == 1 && ConvertionSurvGame.instance.howManyBonusHealthB > ConvertionSurvGame.instance.bonus_healthBag)
        {
            ObjectPool.instance.GetObjectForType("healthBag_pop", true, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), 1, false, false, false);
            ConvertionSurvGame.instance.bonus_healthBag++;
        }

        int maxInyection = 23;
        // A smaller upper bound makes a roll of 1 more likely, so stations 3 and below use 3 and
        // stations 4 and up use 33.
        if (GameVars.instance.overAllBestStation <= 3)
        {
            maxInyection = 3;
        }

        if (GameVars.instance.overAllBestStation >= 4)
        {
            maxInyection = 33;
        }

        if (lorravelTools.randomInt(1, maxInyection) == 1 && ConvertionSurvGame.instance.howManyBonusInjection > ConvertionSurvGame.instance.bonus_injection)
        {
            ObjectPool.instance.GetObjectForType("injection_pop", true, new Vector2(gameObject.transform.position.x, gameObject.transform.position.y), 1, false, false, false);
            ConvertionSurvGame.instance.bonus_injection++;
        }

        // This runs last because the spawns above read this object's position.
        ObjectPool.instance.PoolObject(gameObject);
    }
    #endregion
}
