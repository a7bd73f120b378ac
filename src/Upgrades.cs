/*
 * Runs an upgrade shop for weapons and items, paid for from a duck balance held by Manager. Start
 * either writes the Inspector defaults to PlayerPrefs on the first run or loads the saved levels,
 * lock flags, enable flags and buy counts over them, then pushes the result into WeaponProperties
 * and Manager. Shop actions (UPGRADE_GUN, UNLOCK_ITEM, BUY_ITEM, UPGRADE_ITEM) deduct ducks,
 * change the in-memory arrays, redraw and save. The redraw and save methods in turn schedule the
 * push methods through Invoke, so gameplay values follow each change after a short delay. The gun
 * popup needs showPopupGun and then setKindOfGunUpgrade before UPGRADE_GUN acts on the chosen slot
 * and stat.
 */
using UnityEngine;

using UnityEngine.UI;
using System;

public class Upgrades : MonoBehaviour {
	public GameObject notifyAlertGameOver;
	public GameObject[] meeleeWeapons; 
	public GameObject tutorialCheck;
	public GameObject tutorialItemsTab;
	public GameObject tutorialFreeDucks;
	public Text totalDuckText;
	/// <summary>
	/// Set in Start from FindObjectOfType, so it is only filled once this component's Start has
	/// run.
	/// </summary>
	public static Upgrades instance;
	public PopUpScreenGun popUpScreenGun;
	public GameObject tabWeapon;
	public GameObject tabItems;
	public Text tabWeaponTxt;
	public Text tabItemsTxt;
	public GameObject weaponScreen;
	public GameObject itemScreen;
	/// <summary>
	/// First part of every PlayerPrefs key written here; the second part is
	/// GameVars.instance.saveFileName, so changing either value points loads at a different,
	/// possibly empty, set of keys.
	/// </summary>
	public string saveFileName = "lorravel";
	/// <summary>
	/// Slot order matters: slot 0 feeds WeaponProperties weapons[0], each slot i from 1 up feeds
	/// weapons[i+1], and the slot index is part of each save key.
	/// </summary>
	public UpgradeGunProperties[] gunUpgrade;
	/// <summary>
	/// Slot positions are fixed by the code below: the antidote and injection methods use slot 0,
	/// the health bag methods slot 2 and the medic kit methods slot 5; save keys also end with the
	/// slot index.
	/// </summary>
	public UpgradeItemProperties[] itemUpgrade;
	public GameObject warningNoMoneyText;
	public GameObject rewardNotify;
	public GameObject warningWepsLessThan3Text;
	public Text rewardTextVal;

	public bool bagongBiliMinigun;
	public bool bagongBiliSniper;

	[Serializable]
	public class UpgradeGunProperties
	{
		public GameObject lockWindow;
		public GameObject unlockWindow;
		public string WeaponName;
		public bool isBombWeps;
		public Text stationNameUnlockLocation;
		public Text fireCostText;
		public Text magCostText;
		public Text displayedVal1;
		public Text displayedVal2;
		public GameObject rewardVid1;
		public GameObject rewardVid2;
		public bool isLock;
		public GameObject maxText1;
		public GameObject maxText2;
		public GameObject buttonUpgrade1;
		public GameObject buttonUpgrade2;
		/// <summary>
		/// 1-based: the reached value is gunLevel[fireLevel - 1] and the next upgrade costs
		/// gunLevel[fireLevel]; a level equal to gunLevel.Length is MAX, where no cost is read.
		/// </summary>
		public int fireLevel = 1;
		/// <summary>
		/// Same 1-based scheme as fireLevel, but reading magazineLoadVal and costMagazineLoad.
		/// </summary>
		public int loadLevel = 1;
		public string locationToUnlock;
		public GameObject checkBox;
		public bool isSuperWeapon;
		/// <summary>
		/// Sent to WeaponProperties, counted by ENABLE_DISABLE__CHECK_BUTTON and mirrored by
		/// checkBox.
		/// </summary>
		public bool isEnable = true;
		/// <summary>
		/// Entry k holds the stat held at level k + 1 and the cost paid at level k to reach it, so
		/// the costs in entry 0 are never read.
		/// </summary>
		public GunLevelProperties[] gunLevel;
	}

	[Serializable]
	public class GunLevelProperties
	{
		public float firePowerOrRangeVal;
		public int costFirePOrRange;
		public int magazineLoadVal;
		public int costMagazineLoad;
	}

	[Serializable]
	public class PopUpScreenGun
	{
		public Text levelTxt;
		public Text  label;
		public Text currentVal;
		public Text plusVal;
		public Text desc;
		/// <summary>
		/// Slot of gunUpgrade that setKindOfGunUpgrade and UPGRADE_GUN read; only showPopupGun sets
		/// it.
		/// </summary>
		public int selectedGunIndex;
		public GameObject screen;
	}

	[Serializable]
	public class UpgradeItemProperties
	{
		public GameObject lockWindow;
		public GameObject unlockWindow;
		public string itemName;
		public GameObject unlockButton;
		public GameObject upgradeButton;
		public GameObject rewardVid1;
		public Text costUnlockTxt;
		public int unlockCost;
		/// <summary>
		/// BUY_ITEM charges buyMultiplier × buyCount × 10, so the price rises with every purchase.
		/// </summary>
		public int buyMultiplier;
		public bool isLock;
		/// <summary>
		/// Chooses the item flow: true is a consumable bought by count (BUY_ITEM, buyCount), false
		/// a levelled upgrade (UPGRADE_ITEM, currentLevel).
		/// </summary>
		public bool styleIsBuying;
		public Text Label1;
		public Text priceTxt;
		public GameObject MAX;
		/// <summary>
		/// Once set, the redraw and push methods force currentLevel to level.Length.
		/// </summary>
		public bool isMAX;
		/// <summary>
		/// 1-based like the gun levels: the applied value is level[currentLevel - 1].value and the
		/// next cost is level[currentLevel].costUpgrade.
		/// </summary>
		public int currentLevel = 1;
		/// <summary>
		/// Starts at 1; BUY_ITEM raises it and the minus methods keep it at 1 or more.
		/// putAllItemsToKimTue hands it to Manager as the item count.
		/// </summary>
		public int buyCount = 1;
		public ItemLevelProperties[] level;

	}

	[Serializable]
	public class ItemLevelProperties
	{
		public int costUpgrade;
		public float value;
	}

	/// <summary>
	/// Which stat the gun popup targets: 1 and 3 use the fire/range track, 2 and 4 the magazine
	/// track. setKindOfGunUpgrade writes it and UPGRADE_GUN reads it.
	/// </summary>
	public int kindOfUpgradeGun;
	// Use this for initialization
	void Start () {
		print("Upgrade.cs == starting..");
		instance = FindObjectOfType(typeof(Upgrades)) as Upgrades;


		// GetInt returns 0 for a missing key, so a zero flag means nothing has been saved under
		// these keys yet; the Inspector values are then written as the first save instead of being
		// replaced by zeros.
		if (PlayerPrefs.GetInt(saveFileName + GameVars.instance.saveFileName + "is1stLoadUpgrade") == 0) {
			PlayerPrefs.SetInt(saveFileName + GameVars.instance.saveFileName + "is1stLoadUpgrade", 1);
			saveAllWeapon ();
			saveAllItem ();
		} else {
			loadAllWeapons ();
			loadAllItems ();
		} 

		// The push into WeaponProperties and Manager runs 0.4 s later through Invoke, not in this
		// frame.
		Invoke("putEachPropertiesToRespected", 0.4f);
	}

	public GameObject librengDuckContainer;

	/// <summary>
	/// Copies the in-memory item state and then the weapon state into the gameplay objects; it
	/// reads only the arrays and writes nothing to PlayerPrefs.
	/// </summary>
	public void putEachPropertiesToRespected(){
		putAllItemsToKimTue ();
		putUpgradeWeaponsToWeaponProperties();
	}

	/// <summary>
	/// Opens on the items tab; the balance text and both screen redraws are queued 0.01 s later
	/// through Invoke.
	/// </summary>
	public void OpenUpgradeScreenWindow(){
		SHOW_ITEM_TAB();
Invoke ("updateTotalDuckText", 0.01f);
		Invoke ("updateWeaponScreen", 0.01f);
		Invoke ("updateItemsScreen", 0.01f);
notifyAlertGameOver.SetActive(false);


// The free-duck container is shown only while UnityAds reports an ad ready.
if (!UnityAds.instance.adsIsReady()) {
librengDuckContainer.SetActive(false);
} else {
librengDuckContainer.SetActive(true);
}



			// The first opening starts the timed tutorial chain and marks it done, so it plays
			// once per GameVars save name.
			if (PlayerPrefs.GetInt (GameVars.instance.saveFileName + "tutorialUpgradeDone") == 0) {
				startTutorial ();
				PlayerPrefs.SetInt (GameVars.instance.saveFileName + "tutorialUpgradeDone", 1);
			}

		// The checkbox hint plays once, on a later opening, when the best station is at least 4
		// and at least four slots from index 1 upward are unlocked; slot 0 is not counted.
		if (PlayerPrefs.GetInt (GameVars.instance.saveFileName + "tutorialCheckEnable") == 0 && PlayerPrefs.GetInt(GameVars.instance.saveFileName + "tutorialUpgradeDone") == 1 ) {
			int dakolatank = 0;
			for (int i = 1; i <= gunUpgrade.Length - 1; i++) {
				if (gunUpgrade [i].isLock == false) {
					dakolatank++;
				}
			}
	
				// Switching to the weapon tab here lets the hint, shown 1.2 s later, appear over
				// the weapon screen.
				if (GameVars.instance.overAllBestStation >= 4 && dakolatank >= 4) {
					SHOW_WEAPON_TAB();
					Invoke ("tutCheck", 1.2f);
					PlayerPrefs.SetInt (GameVars.instance.saveFileName + "tutorialCheckEnable", 1);
				}
		
		}

			// Hides every melee model, then shows the one for CHAR_KIND 0, 1 or 2; any other kind
			// leaves them all hidden.
			foreach (GameObject g in meeleeWeapons) {
					g.SetActive (false);
			}

			switch(CharacterManager.instance.CHAR_KIND){
			case 0:
				meeleeWeapons [0].SetActive (true);
				break;
			case 1:
				meeleeWeapons [1].SetActive (true);
				break;
			case 2:
				meeleeWeapons [2].SetActive (true);
				break;
		}
	
	}

	/// <summary>
	/// Shows the checkbox hint for 5 seconds.
	/// </summary>
	void tutCheck(){
		tutorialCheck.SetActive (true);
		Invoke ("disTutcheck", 5);
	}

	void disTutcheck(){
		tutorialCheck.SetActive (false);
	}

	/// <summary>
	/// Tutorial chain: after 2 s the items-tab hint shows for 4 s; after that, only if an ad is
	/// ready, the free-ducks hint shows for 2.5 s.
	/// </summary>
	void startTutorial(){
		Invoke ("tut1", 2.0f);
	}

	void tut1(){
		tutorialItemsTab.SetActive (true);
		Invoke ("nextTut", 4.0f);
	}

	void nextTut(){
		tutorialItemsTab.SetActive (false); 

		if (UnityAds.instance.adsIsReady ()) {
			tutorialFreeDucks.SetActive (true);
			Invoke ("endTut", 2.5f);
		}
	}

	void endTut(){
		tutorialFreeDucks.SetActive (false);
	}

	public void updateTotalDuckText(){
		// The "#,#" pattern prints 1234567 as "1,234,567" with invariant grouping but prints
		// nothing for 0, so 0 and below take the plain branch.
		if (Manager.instance.TOTAL_DUCK >= 1) {
			totalDuckText.text = Manager.instance.TOTAL_DUCK.ToString ("#,#",System.Globalization.CultureInfo.InvariantCulture);
		} else {
			totalDuckText.text = "" + Manager.instance.TOTAL_DUCK;
		}
	}

	public void hidePopupGun(){
		popUpScreenGun.screen.SetActive (false);

		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundClose, 1, false);
	}


	/// <summary>
	/// Highlights the weapon tab: the items label is dimmed to 0.55 alpha, only the weapon screen
	/// stays active, and it is redrawn.
	/// </summary>
	public void SHOW_WEAPON_TAB(){
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundOpenWindow, 2, false);
		lorravelTools.tweenPosition (tabItems, 0.33f, tabItems.transform.localPosition.x, 240, 0, "expo" , true, true , "none");
		lorravelTools.setGameObjectY (tabWeapon, 240,true);
		tabItemsTxt.CrossFadeAlpha (0.55f, 0, false);
		tabWeaponTxt.CrossFadeAlpha (1, 0, false);
		weaponScreen.SetActive (true);
		itemScreen.SetActive (false);
		updateWeaponScreen ();
	}

	/// <summary>
	/// Mirror of SHOW_WEAPON_TAB for the items tab.
	/// </summary>
	public void SHOW_ITEM_TAB(){
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundOpenWindow, 2, false);
		lorravelTools.tweenPosition (tabWeapon, 0.33f, tabWeapon.transform.localPosition.x, 240, 0, "expo" , true, true , "none");
		lorravelTools.setGameObjectY (tabItems, 240,true);
		weaponScreen.SetActive (false);
		itemScreen.SetActive (true);
		tabWeaponTxt.CrossFadeAlpha (0.55f, 0, false);
		tabItemsTxt.CrossFadeAlpha (1, 0, false);
		updateItemsScreen ();
	}

	/// <summary>
	/// Deactivating before activating restarts the animation on repeated calls, and CancelInvoke
	/// drops the earlier hide, so the warning stays up 1 s after the last call.
	/// </summary>
	public void warningNoMoney(){
		warningNoMoneyText.SetActive (false);
		warningNoMoneyText.SetActive (true);
		warningNoMoneyText.GetComponent<Animator> ().Play ("warningAnim");
		CancelInvoke ("invisibleWarn");
		Invoke ("invisibleWarn", 1);
	}

	void invisibleWarn(){
		warningNoMoneyText.SetActive (false);
	}

	/// <summary>
	/// Grants 100 ducks through Manager and redraws all prices, because the affordability colours
	/// depend on the new balance; the banner hides 1.5 s after the last call.
	/// </summary>
	public void showRewardNotification(){
		rewardNotify.SetActive (false);
		rewardNotify.SetActive (true);
		rewardNotify.GetComponent<Animator> ().speed = 0.77f;
		rewardNotify.GetComponent<Animator> ().Play ("warningAnim");
		rewardTextVal.text = "+100 DUCKS!";
		Manager.instance.addDuck (100);
		updateTotalDuckText ();
		updateItemsScreen ();
		updateWeaponScreen ();
		CancelInvoke ("invisibleRewrd");
		Invoke ("invisibleRewrd", 1.5f);
	}

	void invisibleRewrd(){
		rewardNotify.SetActive (false);
	}

	/// <summary>
	/// Acts on popUpScreenGun.selectedGunIndex and kindOfUpgradeGun, so showPopupGun and
	/// setKindOfGunUpgrade must run first. The cost is the entry at the current level: fireLevel 2
	/// pays gunLevel[2].costFirePOrRange and moves to 3. It must not be reached at MAX, where no
	/// entry holds a cost; updateWeaponScreen hides the button then.
	/// </summary>
	public void UPGRADE_GUN(){
		switch (kindOfUpgradeGun) {
		case 1:
		case 3:
	
			int _theCost = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel].costFirePOrRange;
			// When the cost is more than the balance, nothing is charged or changed; the warning
			// and the buy-duck screen are shown instead.
			if (_theCost > Manager.instance.TOTAL_DUCK) {
				warningNoMoney ();
				Manager.instance.showBuyDuckScreen ();
				return;
			}
		
			Manager.instance.minusDuck (_theCost);
			gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel++;
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBuyShopCoins, 1, false);
			break;
		case 2:
		case 4:
	
			// Magazine track: same flow, reading costMagazineLoad and raising loadLevel.
			int _theCost2 = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel].costMagazineLoad;
			if (_theCost2 > Manager.instance.TOTAL_DUCK) {
				Manager.instance.showBuyDuckScreen ();
				warningNoMoney ();
				return;
			}
		
			Manager.instance.minusDuck (_theCost2);
			gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel++;
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundBuyShopCoins, 1, false);
			break;

		}
		// Redrawing the weapon screen also saves and schedules the push into WeaponProperties.
		updateTotalDuckText ();
		hidePopupGun ();
		updateWeaponScreen ();



	}

	/// <summary>
	/// Only records the slot; setKindOfGunUpgrade opens the popup.
	/// </summary>
	public void showPopupGun(int index){
		popUpScreenGun.selectedGunIndex = index;
	}


	/// <summary>
	/// Fills the gun popup for the chosen slot and stat and opens it. Kinds 1 and 3 read the same
	/// track under different labels, as do 2 and 4. With fireLevel 2 and values 10, 12.25, 14:
	/// level text "LEVEL 2/3", current 12.25, increase 1.75 shown as "+1.7".
	/// </summary>
	public void setKindOfGunUpgrade(int kindOfUpgrade){
	
		
		string _label = "";
		float _currentVal = 0;
		float _plusVal = 0;
		switch (kindOfUpgrade) {
		case 1:
		case 3:
			int _theCost = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel].costFirePOrRange;
			popUpScreenGun.levelTxt.text = "LEVEL " + gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel + "/" + gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel.Length;
			popUpScreenGun.desc.text = "Increase the damage of your weapon?";
			break;
		case 2:
		case 4:
			int _theCost2 = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel].costMagazineLoad;
			popUpScreenGun.levelTxt.text = "LEVEL " + gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel+ "/" + gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel.Length;
			popUpScreenGun.desc.text = "Increase the load of your weapon?";
			break;
		}

		switch (kindOfUpgrade) {
		case 1:
			_label = "FIRE POWER";
			// Current value is one entry below the level index; the increase is the next entry
			// minus it.
			_currentVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel - 1].firePowerOrRangeVal;
			_plusVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel].firePowerOrRangeVal - _currentVal;
			break;
		case 2:
			_label = "MAGAZINE";
			_currentVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel-1].magazineLoadVal;
			_plusVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel ].magazineLoadVal - _currentVal;
			// The shown increase is cut to one decimal, so 0.25 shows as "+0.2" and 12.75 as
			// "+12.7".
			break;
		case 3:
			_label = "DAMAGE";
			_currentVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel - 1].firePowerOrRangeVal;
			_plusVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].fireLevel].firePowerOrRangeVal - _currentVal;
			break;
		case 4:
			_label = "LOAD";
			_currentVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel-1].magazineLoadVal;
			_plusVal = gunUpgrade [popUpScreenGun.selectedGunIndex].gunLevel [gunUpgrade [popUpScreenGun.selectedGunIndex].loadLevel ].magazineLoadVal - _currentVal;

			break;
		}

		popUpScreenGun.screen.SetActive(true);
		// Stored so that UPGRADE_GUN charges the same track the popup shows.
		kindOfUpgradeGun = kindOfUpgrade;
		popUpScreenGun.label.text = _label;
		popUpScreenGun.currentVal.text = "" + _currentVal;
		string _plusText = _plusVal.ToString();
		if(_plusText.Contains(".") && _plusText.Length > _plusText.IndexOf('.') + 2){
			_plusText = _plusText.Substring(0, _plusText.IndexOf('.') + 2);
		}
		SoundSystem.instance.playAudioClip (SoundSystem.instance.soundPopUp, 1, false);
		popUpScreenGun.plusVal.text = "+" + _plusText;
	}

	/// <summary>
	/// Re-enabling always succeeds. Disabling counts the slots that are enabled, unlocked and not
	/// named "pamalo"; at four or fewer it is refused with a warning, so a counted slot can only be
	/// turned off while at least five are on.
	/// </summary>
	public void ENABLE_DISABLE__CHECK_BUTTON(int slotNumber){
	

		if(gunUpgrade[slotNumber].isEnable == false){
			gunUpgrade [slotNumber].isEnable = true;
			updateWeaponScreen ();
			WeaponProperties.instance.computeAllWeaponPowerLevelOnlyEnabled ();
			SoundSystem.instance.playAudioClip (SoundSystem.instance.soundEnableWeapon, 1, false);
		} else {
		
			int _dakolatankWeps = 0;
			for (int i = 0; i <= gunUpgrade.Length-1; i++) {
				if(gunUpgrade[i].isEnable == true & gunUpgrade[i].isLock == false & gunUpgrade[i].WeaponName != "pamalo"){
					_dakolatankWeps++;
				}
			}

			if(_dakolatankWeps <= 4){
				warningLessThan3Weps();
			} else {
				gunUpgrade[slotNumber].isEnable = false;
				updateWeaponScreen ();
				WeaponProperties.instance.computeAllWeaponPowerLevelOnlyEnabled ();
				SoundSystem.instance.playAudioClip (SoundSystem.instance.soundEnableWeapon, 1, false);
			}
		

		}
	}

	/// <summary>
	/// CancelInvoke keeps the warning up 1.33 s after the last refused attempt.
	/// </summary>
	void warningLessThan3Weps(){
		warningWepsLessThan3Text.SetActive (true);
		CancelInvoke("invisibleWarnWeps");
		Invoke ("invisibleWarnWeps", 1.33f);
	}

	void invisibleWarnWeps(){
		warningWepsLessThan3Text.SetActive (false);
	}

	/// <summary>
	/// Redraws every weapon slot from its fire and load levels, then saves all weapons and queues
	/// putUpgradeWeaponsToWeaponProperties 0.1 s later, so every redraw also persists. UI
	/// references left empty in the Inspector are skipped by the Unity object tests.
	/// </summary>
	public void updateWeaponScreen(){

		for (int i = 0; i <= gunUpgrade.Length-1; i++) {
		
			if (gunUpgrade [i].magCostText) {
				// Costs are only written below MAX; at loadLevel equal to gunLevel.Length the old
				// text stays and maxText2 replaces the button further down.
				if (gunUpgrade [i].loadLevel <= gunUpgrade [i].gunLevel.Length - 1) {
					gunUpgrade [i].magCostText.text = "" + gunUpgrade [i].gunLevel [gunUpgrade [i].loadLevel].costMagazineLoad;
					int _magCost = gunUpgrade [i].gunLevel [gunUpgrade [i].loadLevel].costMagazineLoad;
					// Red when the balance is short, otherwise the other colour; it is recomputed
					// on each redraw because the balance changes.
					if (_magCost > Manager.instance.TOTAL_DUCK) {
						lorravelTools.changeTextColor (new Color (255, 0, 0, 124), gunUpgrade [i].magCostText);
					} else {
						lorravelTools.changeTextColor (new Color (255, 277, 0, 184), gunUpgrade [i].magCostText);
					}
				}
			}

			if (gunUpgrade [i].fireCostText) {
				if (gunUpgrade [i].fireLevel <= gunUpgrade [i].gunLevel.Length - 1) {
					gunUpgrade [i].fireCostText.text = "" + gunUpgrade [i].gunLevel [gunUpgrade [i].fireLevel].costFirePOrRange;
					int _fireCost = gunUpgrade [i].gunLevel [gunUpgrade [i].fireLevel].costFirePOrRange;
					if (_fireCost > Manager.instance.TOTAL_DUCK) {
						lorravelTools.changeTextColor (new Color (255, 0, 0, 124), gunUpgrade [i].fireCostText);
					} else {
						lorravelTools.changeTextColor (new Color (255, 277, 0, 184), gunUpgrade [i].fireCostText);
					}
				}
			}




			// Shows the value already reached, one entry below the next-upgrade index.
			if (gunUpgrade [i].displayedVal1) {
				gunUpgrade [i].displayedVal1.text = "" + gunUpgrade [i].gunLevel [gunUpgrade [i].fireLevel -1].firePowerOrRangeVal;
			}

			if (gunUpgrade [i].displayedVal2) {
				gunUpgrade [i].displayedVal2.text = "" + gunUpgrade [i].gunLevel [gunUpgrade [i].loadLevel-1].magazineLoadVal;
			}

			if (gunUpgrade [i].buttonUpgrade2) {
				if (gunUpgrade [i].loadLevel > gunUpgrade [i].gunLevel.Length-1) {
					gunUpgrade [i].maxText2.SetActive (true);
					gunUpgrade [i].buttonUpgrade2.SetActive (false);
				} else {
					gunUpgrade [i].maxText2.SetActive (false);
					gunUpgrade [i].buttonUpgrade2.SetActive (true);
				}
			}
		
			if (gunUpgrade [i].checkBox) {
				if (gunUpgrade [i].isEnable == true) {
					gunUpgrade [i].checkBox.SetActive (true);
				} else {
					gunUpgrade [i].checkBox.SetActive (false);
				}
			}
		

			if (gunUpgrade [i].buttonUpgrade1) {
				if (gunUpgrade [i].fireLevel > gunUpgrade [i].gunLevel.Length-1) {
					gunUpgrade [i].maxText1.SetActive (true);
					gunUpgrade [i].buttonUpgrade1.SetActive (false);
				} else {
					gunUpgrade [i].maxText1.SetActive (false);
					gunUpgrade [i].buttonUpgrade1.SetActive (true);
				}
			}

			// lockWindow and unlockWindow are used without a null test, so every weapon slot needs
			// both.
			if (gunUpgrade [i].isLock == true) {
				gunUpgrade [i].lockWindow.SetActive (true);
				gunUpgrade [i].unlockWindow.SetActive (false);
			} else {
				gunUpgrade [i].lockWindow.SetActive (false);
				gunUpgrade [i].unlockWindow.SetActive (true);
			}
		}



		saveAllWeapon ();
		Invoke ("putUpgradeWeaponsToWeaponProperties", 0.1f);
	}

	/// <summary>
	/// Slot 0 only sets weapons[0].damage. Each later slot i writes to weapons[i+1], and only when
	/// that entry's name equals WeaponName, so a mismatched entry is left unchanged. For example,
	/// slot 2 at fireLevel 3 gives weapons[3] the damage in gunLevel[2]. weapons[1] is never
	/// written here.
	/// </summary>
	public void putUpgradeWeaponsToWeaponProperties(){
		WeaponProperties.instance.weapons [0].damage = gunUpgrade [0].gunLevel [gunUpgrade [0].fireLevel -1].firePowerOrRangeVal;
		for (int i = 1; i <= gunUpgrade.Length - 1; i++) {
			if (WeaponProperties.instance.weapons [i+1].name == gunUpgrade [i].WeaponName) {
				WeaponProperties.instance.weapons [i+1].magazineLoad = gunUpgrade [i].gunLevel [gunUpgrade [i].loadLevel-1].magazineLoadVal;
				WeaponProperties.instance.weapons [i+1].damage = gunUpgrade [i].gunLevel [gunUpgrade [i].fireLevel-1].firePowerOrRangeVal;
				WeaponProperties.instance.weapons [i+1].isLocked = gunUpgrade [i].isLock;
				WeaponProperties.instance.weapons [i+1].isEnable =  gunUpgrade [i].isEnable;
			}
		}

	}

	//save files

	public void saveAllWeapon(){
		// Keys end with the slot index, e.g. slot 3 uses the "save_isEnable3" suffix; flags are
		// stored as 1 or 0.
		for (int i = 0; i <= gunUpgrade.Length - 1; i++) {
			if (gunUpgrade [i].isEnable) {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_isEnable" + i, 1);
			} else {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_isEnable" + i, 0);
			}

			if (!gunUpgrade [i].isLock) {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_isLock" + i, 0);
			} else {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_isLock" + i, 1);
			}
			PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_magazine_LEVEL" + i, gunUpgrade [i].loadLevel);
			PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_firePower_LEVEL" + i, gunUpgrade [i].fireLevel);
		}
	}

	/// <summary>
	/// Missing keys read as 0, so a slot with nothing saved loads as disabled and unlocked.
	/// </summary>
	public void loadAllWeapons(){
		for (int i = 0; i <= gunUpgrade.Length - 1; i++) {
			if (PlayerPrefs.GetInt (saveFileName+ GameVars.instance.saveFileName + "save_isEnable" + i) == 1) {
				gunUpgrade [i].isEnable = true;
			} else {
				gunUpgrade [i].isEnable = false;
			}

			if (PlayerPrefs.GetInt (saveFileName + GameVars.instance.saveFileName + "save_isLock" + i) == 1) {
				gunUpgrade [i].isLock = true;
			} else {
				gunUpgrade [i].isLock = false;
			}

			gunUpgrade [i].loadLevel = PlayerPrefs.GetInt (saveFileName + GameVars.instance.saveFileName + "save_magazine_LEVEL" + i);
			gunUpgrade [i].fireLevel = PlayerPrefs.GetInt (saveFileName + GameVars.instance.saveFileName + "save_firePower_LEVEL" + i);

			// Levels are capped at gunLevel.Length, which is the state where MAX is shown. With 5
			// entries, a stored 7 becomes 5. A level never saved reads as 0 and becomes 1.
			if (gunUpgrade [i].loadLevel < 1) {
				gunUpgrade [i].loadLevel = 1;
			}

			if (gunUpgrade [i].fireLevel < 1) {
				gunUpgrade [i].fireLevel = 1;
			}

			if (gunUpgrade [i].loadLevel > gunUpgrade [i].gunLevel.Length) {
				gunUpgrade [i].loadLevel = gunUpgrade [i].gunLevel.Length;
			}

			if (gunUpgrade [i].fireLevel > gunUpgrade [i].gunLevel.Length) {
				gunUpgrade [i].fireLevel = gunUpgrade [i].gunLevel.Length ;
			}
		}
	}

	/// <summary>
	/// Redraws each item slot in one of two styles. Levelled items show currentLevel and the next
	/// cost level[currentLevel], or MAX with currentLevel forced to level.Length. Counted items
	/// show "x buyCount" and the price buyMultiplier × buyCount × 10, so multiplier 5 and count 3
	/// give 150. Price and unlock-cost colours follow the current balance.
	/// </summary>
	public void updateItemsScreen(){
		for (int i = 0; i <= itemUpgrade.Length - 1; i++) {
			if (!itemUpgrade [i].styleIsBuying) {
				itemUpgrade [i].Label1.text = "" + itemUpgrade [i].currentLevel; 
				if (itemUpgrade [i].costUnlockTxt) {
					itemUpgrade [i].costUnlockTxt.text = "" + itemUpgrade [i].unlockCost;
					if(itemUpgrade [i].unlockCost > Manager.instance.TOTAL_DUCK){
						lorravelTools.changeTextColor (new Color (255, 0, 0, 124), itemUpgrade [i].costUnlockTxt);
					} else {
						lorravelTools.changeTextColor (new Color (255, 277, 0, 184), itemUpgrade [i].costUnlockTxt);
					}
				}
				if (itemUpgrade [i].isMAX) {
					itemUpgrade [i].upgradeButton.SetActive (false);
					itemUpgrade [i].MAX.SetActive (true);
					itemUpgrade [i].Label1.text = "" + itemUpgrade [i].level.Length;
					// This also sets currentLevel when only isMAX was loaded.
					itemUpgrade [i].currentLevel = itemUpgrade [i].level.Length;
				} else {
					itemUpgrade [i].priceTxt.text = "" + itemUpgrade [i].level [itemUpgrade [i].currentLevel].costUpgrade;
					itemUpgrade [i].MAX.SetActive (false);
					itemUpgrade [i].upgradeButton.SetActive (true);
					if (itemUpgrade [i].level [itemUpgrade [i].currentLevel].costUpgrade > Manager.instance.TOTAL_DUCK) {
						lorravelTools.changeTextColor (new Color (255, 0, 0, 124), itemUpgrade [i].priceTxt);
					} else {
						lorravelTools.changeTextColor (new Color (255, 277, 0, 184), itemUpgrade [i].priceTxt);
					}
				}
			} else {
				int _priceAfterMulty = itemUpgrade [i].buyMultiplier * (itemUpgrade [i].buyCount * 10);
				itemUpgrade [i].priceTxt.text = "" + _priceAfterMulty;
				itemUpgrade [i].Label1.text = "x " + itemUpgrade [i].buyCount;
				if (itemUpgrade [i].costUnlockTxt) {
					itemUpgrade [i].costUnlockTxt.text = "" + itemUpgrade [i].unlockCost;
					if(itemUpgrade [i].unlockCost > Manager.instance.TOTAL_DUCK){
						lorravelTools.changeTextColor (new Color (255, 0, 0, 124), itemUpgrade [i].costUnlockTxt);
					} else {
						lorravelTools.changeTextColor (new Color (255, 277, 0, 184), itemUpgrade [i].costUnlockTxt);
					}
				}
				if (_priceAfterMulty > Manager.instance.TOTAL_DUCK) {
						lorravelTools.changeTextColor (new Color (255, 0, 0, 124), itemUpgrade [i].priceTxt);
					} else {
						lorravelTools.changeTextColor (new Color (255, 277, 0, 184), itemUpgrade [i].priceTxt);
					}
			}
			// Here the lock windows are optional, unlike on the weapon screen.
			if (itemUpgrade [i].isLock) {
				if (itemUpgrade [i].lockWindow) {
					itemUpgrade [i].lockWindow.SetActive (true);
				}
				if (itemUpgrade [i].unlockWindow) {
					itemUpgrade [i].unlockWindow.SetActive (false);
				}
			} else {
				if (itemUpgrade [i].lockWindow) {
					itemUpgrade [i].lockWindow.SetActive (false);
				}
				if (itemUpgrade [i].unlockWindow) {
					itemUpgrade [i].unlockWindow.SetActive (true);
				}
			}
		}
	}

	/// <summary>
	/// slotNum is 1-based: 1 addresses itemUpgrade[0]. An unlock the balance cannot cover changes
	/// nothing. A paid one swaps the windows directly, charges, saves and then redraws.
	/// </summary>
	public void UNLOCK_ITEM(int slotNum){
		if(itemUpgrade[slotNum -1].unlockCost > Manager.instance.TOTAL_DUCK){
			warningNoMoney ();
			return;
		}
		itemUpgrade [slotNum - 1].isLock = false;
		itemUpgrade [slotNum - 1].lockWindow.SetActive (false);
		itemUpgrade [slotNum - 1].unlockWindow.SetActive (true);
		Manager.instance.minusDuck (itemUpgrade [slotNum - 1].unlockCost);
		updateTotalDuckText ();
		saveAllItem ();
		updateItemsScreen ();
	SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1 ,false);
	}

	/// <summary>
	/// Charges for the current count and raises it by one: with multiplier 5 and count 3 it charges
	/// 150 and shows 200 as the next price. buyCount is both the price step and the count later
	/// handed to Manager.
	/// </summary>
	public void BUY_ITEM(int slotNum){
		int _theCost = itemUpgrade [slotNum - 1].buyMultiplier * (itemUpgrade [slotNum - 1].buyCount * 10);
		if (_theCost > Manager.instance.TOTAL_DUCK) {
			warningNoMoney ();
			return;
		}
		int _priceNext = itemUpgrade [slotNum - 1].buyMultiplier * ((itemUpgrade [slotNum - 1].buyCount + 1) * 10);
		itemUpgrade [slotNum - 1].priceTxt.text = "" + _priceNext;
		Manager.instance.minusDuck (itemUpgrade [slotNum - 1].buyMultiplier * (itemUpgrade [slotNum - 1].buyCount * 10));
		updateTotalDuckText ();
		itemUpgrade [slotNum - 1].buyCount++;
		itemUpgrade [slotNum - 1].Label1.text = "x " + itemUpgrade [slotNum - 1].buyCount;
		saveAllItem ();
		updateItemsScreen ();
	SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1 ,false);
	}



	/// <summary>
	/// At the last paid step (currentLevel at least level.Length - 1) it charges
	/// level[currentLevel], sets isMAX and shows currentLevel + 1 without raising currentLevel;
	/// later pushes and redraws lift it to level.Length. With 4 entries, level 3 costs level[3],
	/// the label shows 4 and the applied value becomes level[3].value. Below that it charges, steps
	/// up and shows the next cost.
	/// </summary>
	public void UPGRADE_ITEM(int slotNum){
		if (itemUpgrade [slotNum - 1].level [itemUpgrade [slotNum - 1].currentLevel].costUpgrade > Manager.instance.TOTAL_DUCK) {
			warningNoMoney ();
			return;
		}

		if (itemUpgrade [slotNum - 1].currentLevel >= itemUpgrade [slotNum - 1].level.Length -1) {
			itemUpgrade [slotNum - 1].MAX.SetActive (true);
			itemUpgrade [slotNum - 1].upgradeButton.SetActive (false);
			int _next = itemUpgrade [slotNum - 1].currentLevel + 1;
			itemUpgrade [slotNum - 1].Label1.text = "" + _next;
			itemUpgrade [slotNum - 1].isMAX = true;
			Manager.instance.minusDuck (itemUpgrade [slotNum - 1].level [itemUpgrade [slotNum - 1].currentLevel].costUpgrade);
			updateTotalDuckText ();
			saveAllItem ();
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1 ,false);
			return;
		} else {
			itemUpgrade [slotNum - 1].MAX.SetActive (false);
		}
		Manager.instance.minusDuck (itemUpgrade [slotNum - 1].level [itemUpgrade [slotNum - 1].currentLevel].costUpgrade);
		updateTotalDuckText ();
		itemUpgrade [slotNum - 1].currentLevel++;
		itemUpgrade [slotNum - 1].priceTxt.text = "" + itemUpgrade [slotNum - 1].level [itemUpgrade [slotNum - 1].currentLevel].costUpgrade;
		itemUpgrade [slotNum - 1].Label1.text = "" + itemUpgrade [slotNum - 1].currentLevel;
		saveAllItem ();
		updateItemsScreen ();
	SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1 ,false);
	}


	/// <summary>
	/// Writes the lock flag, MAX flag, buyCount and currentLevel for each slot, then queues
	/// putAllItemsToKimTue 0.1 s later, so every save is followed by a push into gameplay.
	/// </summary>
	public void saveAllItem(){
		for (int i = 0; i <= itemUpgrade.Length - 1; i++) {
			if (!itemUpgrade [i].isLock) {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_isLockItem" + i, 0);
			} else {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_isLockItem" + i, 1);
			}

			if (!itemUpgrade [i].isMAX) {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "_isMax" + i, 0);
			} else {
				PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "_isMax" + i, 1);
			}
			PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_buyCount" + i, itemUpgrade [i].buyCount);
			PlayerPrefs.SetInt (saveFileName + GameVars.instance.saveFileName + "save_currentLevel"+ i, itemUpgrade [i].currentLevel);
		}
		Invoke("putAllItemsToKimTue", 0.1f);
	}

	/// <summary>
	/// Values are taken as stored; for MAX slots, currentLevel is set by the push queued 0.2 s
	/// later.
	/// </summary>
	public void loadAllItems(){
		for (int i = 0; i <= itemUpgrade.Length - 1; i++) {
			if (PlayerPrefs.GetInt (saveFileName+ GameVars.instance.saveFileName + "save_isLockItem" + i)==1) {
				itemUpgrade [i].isLock = true;
			} else {
				itemUpgrade [i].isLock = false;
			} 

			if (PlayerPrefs.GetInt (saveFileName + GameVars.instance.saveFileName + "_isMax" + i) == 1) {
				itemUpgrade [i].isMAX = true;
			} else {
				itemUpgrade [i].isMAX = false;
			}

			itemUpgrade [i].buyCount = PlayerPrefs.GetInt (saveFileName + GameVars.instance.saveFileName + "save_buyCount" + i);
			itemUpgrade [i].currentLevel = PlayerPrefs.GetInt (saveFileName + GameVars.instance.saveFileName + "save_currentLevel" + i);

		}
Invoke("putAllItemsToKimTue", 0.2f);
	}

	/// <summary>
	/// Whether the free-duck container is pulled out; each hilaUngFreeVids call flips it and tweens
	/// the container the other way.
	/// </summary>
	private bool nakalitaw = false;
	public void hilaUngFreeVids(){
		if(nakalitaw){
			balik();
			nakalitaw = false;
		} else {
			hatak();
			nakalitaw = true;
		}
	}

	/// <summary>
	/// Tweens the container over 0.7 s to local x -388, keeping its y.
	/// </summary>
	void hatak(){
		lorravelTools.tweenPosition(librengDuckContainer, 0.7f, -388f, librengDuckContainer.transform.localPosition.y, 0, "expo", true, true,"none");
SoundSystem.instance.playAudioClip(SoundSystem.instance.soundSwing1, 1, false);
	}	

	/// <summary>
	/// Tweens it back to local x -612.6 over 0.7 s.
	/// </summary>
	void balik(){
lorravelTools.tweenPosition(librengDuckContainer, 0.7f, -612.6f, librengDuckContainer.transform.localPosition.y, 0, "expo", true, true,"none");
	SoundSystem.instance.playAudioClip(SoundSystem.instance.soundClose, 1, false);
	}	




	/// <summary>
	/// Does nothing while Manager.IS_ON_LIVE_GAME is true, so changes made then only apply on a
	/// later call. Each unlocked item matched by itemName hands its target either
	/// level[currentLevel - 1].value (levelled items) or buyCount (counted items); locked items
	/// leave their targets unchanged.
	/// </summary>
	public void putAllItemsToKimTue(){

		if (Manager.instance.IS_ON_LIVE_GAME) {
			return;
		}

		for (int i = 0; i <= itemUpgrade.Length - 1; i++) {
			// MAX slots are lifted to level.Length first, so the lookups below read the last
			// entry.
			if (itemUpgrade [i].isMAX) {
				itemUpgrade [i].currentLevel = itemUpgrade [i].level.Length;
			}

			if (itemUpgrade [i].itemName == "nightVission" && itemUpgrade [i].isLock == false) {
			
				Manager.instance.nightVissionBatteryDischarge = itemUpgrade [i].level [itemUpgrade [i].currentLevel - 1].value;
				Manager.instance.nightVissionHasCharge = true;
			}


			if (itemUpgrade [i].itemName == "vaccine" && itemUpgrade [i].isLock == false) {
			
				Manager.instance.INFECTION_DECREASE_RATE = itemUpgrade [i].level [itemUpgrade [i].currentLevel - 1].value;
			}


			if (itemUpgrade [i].itemName == "healthMeter" && itemUpgrade [i].isLock == false) {
				Duterte.instance.life = itemUpgrade [i].level [itemUpgrade [i].currentLevel - 1].value;
			}

			if (itemUpgrade [i].itemName == "healthBag" && itemUpgrade [i].isLock == false) {
				Manager.instance.healthbag_count = itemUpgrade [i].buyCount;
			}

			if (itemUpgrade [i].itemName == "medicKit" && itemUpgrade [i].isLock == false) {
				Manager.instance.medicKit_count = itemUpgrade [i].buyCount;
			}
		

			if (itemUpgrade [i].itemName == "antidote" && itemUpgrade [i].isLock == false) {
				Manager.instance.antidote_count = itemUpgrade [i].buyCount;
			}
		}
	}


	/// <summary>
	/// Uses slot 0 and keeps buyCount at 1 or more; each call saves, which also queues the push
	/// into Manager.
	/// </summary>
	public void minusAntidote(){
		if (itemUpgrade [0].buyCount <= 1) {
			itemUpgrade [0].buyCount = 1;
			saveAllItem ();
			return;
		} else {
			itemUpgrade [0].buyCount--;
			saveAllItem ();
		}
	}

	/// <summary>
	/// Same rule as minusAntidote, for slot 5.
	/// </summary>
	public void minusMedicKit(){
		if (itemUpgrade [5].buyCount <= 1) {
			itemUpgrade [5].buyCount = 1;
			saveAllItem ();
			return;
		} else {
			itemUpgrade [5].buyCount--;
			saveAllItem ();
		}
	}

	/// <summary>
	/// Same rule as minusAntidote, for slot 2.
	/// </summary>
	public void minusHealthBag(){
		if (itemUpgrade [2].buyCount <= 1) {
			itemUpgrade [2].buyCount = 1;
			saveAllItem ();
			return;
		} else {
			itemUpgrade [2].buyCount--;
			saveAllItem ();
		}
	}

	/// <summary>
	/// Adds one to slot 2 with no upper bound and saves, which also schedules the push.
	/// </summary>
	public void addBonusHealthBag(){
		itemUpgrade [2].buyCount++;
		saveAllItem ();
	}

	public void addBonusMedicKit(){
		itemUpgrade [5].buyCount++;
		saveAllItem ();
	}

	public void addBonusInjection(){
		itemUpgrade [0].buyCount++;
		saveAllItem ();
	}

	public enum WeaponKind{
		gun,bomb,nightVission, healthPack
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
