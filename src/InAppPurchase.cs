/*
 * Connects UI buttons to the Sdkbox IAP component and turns completed purchases into in-game
 * rewards. Start looks up the IAP instance once, and the request methods forward to it only if it
 * was found; the results come back through the public on* methods, which hide the loading screen.
 * On success, onSuccess maps the product id to a reward method that runs 1.2 seconds later. That
 * method grants ducks or unlocks a weapon, shows a timed notification and, for most products,
 * turns ads off.
 */
using UnityEngine;

using Sdkbox;

public class InAppPurchase : MonoBehaviour {

	/// <summary>
	/// Stays null if no IAP object exists in the scene; every SDK call checks for this and then
	/// does nothing.
	/// </summary>
	private IAP _iap;
	public GameObject rewardNotifyContainer;
	public GameObject loadingScreen;
	public UnityEngine.UI.Text rewardText;

	void Start () {
		_iap = FindObjectOfType<IAP>();
		if (_iap == null) {
			Debug.Log("Failed to find IAP instance");
		}
	}
	
	public void getProducts() {
		if (_iap != null) {
			Debug.Log("About to getProducts, will trigger onProductRequestSuccess event");
			_iap.getProducts();
		}
	}
	
	/// <summary>
	/// Returns before touching the SDK or the loading screen when lorravelTools reports no
	/// internet. Otherwise the loading screen stays up until a reward method or the failure, cancel
	/// or restore callback hides it.
	/// </summary>
	public void Purchase(string item) {
		if(lorravelTools.checkInternet() == false){
			Manager.instance.showNoInternet();
			return;
		}

		if (_iap != null) {
			Debug.Log("About to purchase " + item);
			_iap.purchase(item);
		}

		loadingScreen.SetActive(true);
		print ("BUY KALABAW: ");



	}

	public void Refresh() {
		if (_iap != null) {
			Debug.Log("About to refresh");
			_iap.refresh();
		}
	}
	
	public void Restore() {
		if (_iap != null) {
			Debug.Log("About to restore");
			_iap.restore();
		}
	}
	
	public void onInitialized(bool status) {
		Debug.Log("PurchaseHandler.onInitialized " + status);
	}

	public void onSuccess(Product product) {
		Debug.Log("PurchaseHandler.onSuccess: " + product.name);
		// Product ids not listed here grant nothing. The strings passed to Invoke must match the
		// reward method names below exactly.
		switch (product.id) {
			case "buy_ducks_50k":
			Invoke("successOnBuyDucks50000", 1.2f);
			break;
			
			case "buy_ducks_250k":
			Invoke("succesOnBuyDucks250000", 1.2f);
			break;
			
			case "buy_sniper":
			Invoke("successOnBuySniper", 1.2f);
			break;
			
			case "unlock_minigun":
			Invoke("successOnBuyMinigun", 1.2f);
			break;

			
		}
		// Runs at once, before the delayed reward adds ducks, so the reward methods refresh the
		// text again.
		Upgrades.instance.updateTotalDuckText();
	}
	
	public void onFailure(Product product, string message) {
		Debug.Log ("PurchaseHandler.onFailure " + message);
		loadingScreen.SetActive (false);
	}
	
	public void onCanceled(Product product) {
		Debug.Log("PurchaseHandler.onCanceled product: " + product.name);
		loadingScreen.SetActive (false);
	}
	
	public void onRestored(Product product) {
		Debug.Log("PurchaseHandler.onRestored: " + product.name);
		loadingScreen.SetActive (false);
	}
	
	public void onProductRequestSuccess(Product[] products) {
		foreach (Product product in products)  {
			Debug.Log ("Product: " + product.name + " price: " + product.price); 
		}
		loadingScreen.SetActive (false);
	}
	
	public void onProductRequestFailure(string message) {
		Debug.Log("PurchaseHandler.onProductRequestFailure: " + message);
		loadingScreen.SetActive (false);
	}
	
	public void onRestoreComplete(string message) {
		Debug.Log("PurchaseHandler.onRestoreComplete: " + message);
		loadingScreen.SetActive (false);
	}


	//CUSTOM

	public void successOnBuyDucks50000 () {		
		Manager.instance.addDuck(50000);
		showRewardNotification("+50,000 DUCKS!");
		Upgrades.instance.updateTotalDuckText();
		loadingScreen.SetActive(false);
		setToRemoveAds ();
	}

	public void succesOnBuyDucks250000 () {		
		Manager.instance.addDuck(250000);
		showRewardNotification("+250,000 DUCKS!");
		Upgrades.instance.updateTotalDuckText();
		loadingScreen.SetActive(false);
		setToRemoveAds ();
	}

	/// <summary>
	/// Saves the no-ads flag under SAVE_DATA_NO_ADS and also clears the runtime flag, so the
	/// current session stops showing ads too.
	/// </summary>
	public void setToRemoveAds(){
		PlayerPrefs.SetInt("SAVE_DATA_NO_ADS", 1);
		Manager.instance.GAME_HAS_ADS = false;
	}
	
	public void successOnBuyMinigun () {
		WeaponProperties.instance.UNLOCK_NEW_WEAPON ("minigun");
		Upgrades.instance.updateWeaponScreen();
		showRewardNotification("MINIGUN UNLOCKED!");
		loadingScreen.SetActive(false);
		Upgrades.instance.bagongBiliMinigun = true;
		setToRemoveAds ();
	}
	
	public void successOnBuySniper () {
		WeaponProperties.instance.UNLOCK_NEW_WEAPON ("sniper");
		Upgrades.instance.updateWeaponScreen();
		showRewardNotification("SNIPER UNLOCKED!");
		loadingScreen.SetActive(false);
		Upgrades.instance.bagongBiliSniper = true;
	}
	
	public void failedToBuy () {
	}
	
	public void orderCanceled () {
	}
	
	/// <summary>
	/// Switching the container off and then on restarts it, so the animation replays even if a
	/// notification is still showing. Cancelling the pending hide keeps an older timer from closing
	/// this message early; it now disappears 1.5 seconds after the latest call.
	/// </summary>
	public void showRewardNotification (string theText) {
		rewardNotifyContainer.SetActive(false);
		rewardNotifyContainer.SetActive(true);
		rewardNotifyContainer.GetComponent<Animator>().speed = 0.77f;
		rewardNotifyContainer.GetComponent<Animator>().Play("warningAnim");
		rewardText.text = theText;
		CancelInvoke("invisibleRewrd");
		Invoke("invisibleRewrd", 1.5f);
	}
	
	void invisibleRewrd () {
		rewardNotifyContainer.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
