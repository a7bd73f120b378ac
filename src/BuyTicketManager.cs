using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ticket screen. Once the best station reached is 4 or more, every run starts here
/// (GameVars.moveTrainThenStart): the player picks a start station he has reached and pays its
/// ticket in ducks. The start from the first station is free; a ticket to station N costs
/// N * pricePerStation ducks.
///
/// The scene gives: this component on an object that is active when the scene loads (not on the
/// ticket screen, which starts hidden); stationNameOnGameplay and greyOnText, two texts on the
/// gameplay screen (the start station's name, and a grey caption shown with it); and one
/// TicketSlot per entry of startStations, in that order, under Manager.TICKET_SCREEN. A slot's
/// button calls buyTicket with its station number.
/// </summary>
public class BuyTicketManager : MonoBehaviour {

	public static BuyTicketManager instance;

	public bool isFirstBuy = true;

	public Text stationNameOnGameplay;
	public Text greyOnText;

	[System.Serializable]
	public class TicketSlot{
		public GameObject slot;
		public Text stationName;
		public Text price;
	}

	// Station 0 is the normal start; 4, 6, 8 and 11 are the stations whose tickets are found on
	// the way (Station.generateTicket, GetTIcket).
	public int[] startStations = new int[]{0, 4, 6, 8, 11};
	public TicketSlot[] ticketSlots;
	public int pricePerStation = 100;

	bool hasOrigFirstHinto;
	int origFirstHinto;
	int metersToAdd;

	void Awake () {
		instance = FindObjectOfType(typeof(BuyTicketManager)) as BuyTicketManager;
	}

	public int getTicketPrice(int station){
		return station * pricePerStation;
	}

	/// <summary>
	/// A start station is offered when it is one of startStations and the player has reached it.
	/// </summary>
	public bool isStationReached(int station){
		bool isStart = false;
		for(int i = 0; i <= startStations.Length - 1; i++){
			if(startStations[i] == station){
				isStart = true;
			}
		}
		return isStart && GameVars.instance.overAllBestStation >= station;
	}

	/// <summary>
	/// Called by Manager.showTicketScreen: shows a slot for each start station reached, with its
	/// name and price.
	/// </summary>
	public void OnEnableTicketScreen(){
		for(int i = 0; i <= ticketSlots.Length - 1; i++){
			int station = startStations[i];
			ticketSlots[i].slot.SetActive(isStationReached(station));
			ticketSlots[i].stationName.text = Station.instance.stationNames[station];
			if(getTicketPrice(station) <= 0){
				ticketSlots[i].price.text = "FREE";
			}else{
				ticketSlots[i].price.text = "" + getTicketPrice(station);
			}
		}
	}

	/// <summary>
	/// The ticket buttons: pays the ticket, sets the start station and starts the run.
	/// </summary>
	public void buyTicket(int station){
		if(!isStationReached(station)){
			return;
		}
		int price = getTicketPrice(station);
		if(price > Manager.instance.TOTAL_DUCK){
			Upgrades.instance.warningNoMoney();
			return;
		}
		if(price > 0){
			Manager.instance.minusDuck(price);
		}
		SoundSystem.instance.playAudioClip(SoundSystem.instance.soundBuyShopCoins, 1f, false);

		if(!hasOrigFirstHinto){
			origFirstHinto = Station.instance.FIRST_HINTO;
			hasOrigFirstHinto = true;
		}

		// As Manager.setStartLEVELCheat: start stage, first stop at 15 s, and the meters of the
		// stations skipped (added by showCurrentStation, once the run's reset has cleared them).
		// The first station is an ordinary start.
		Station.instance.samp_stagenum = station;
		metersToAdd = 0;
		if(station > 0){
			Station.instance.FIRST_HINTO = 15;
			for(int x = 0; x <= station; x++){
				metersToAdd += Station.instance.eachStationProperties[x].timeBeforeNextStopStation;
			}
		}else{
			Station.instance.FIRST_HINTO = origFirstHinto;
		}

		GameVars.instance.nakabiliNaNgTicket = true;
		isFirstBuy = false;
		Manager.instance.closeBuyTicket();
		GameVars.instance.moveTrainThenStart();
	}

	/// <summary>
	/// Called by GameVars.startNow after a ticket was bought: fades the start station's name in
	/// on the gameplay screen and out again.
	/// </summary>
	public void showCurrentStation(){
		GameVars.instance.meters += metersToAdd;
		metersToAdd = 0;

		stationNameOnGameplay.text = Station.instance.stationNames[Station.instance.stage_num];
		stationNameOnGameplay.gameObject.SetActive(true);
		greyOnText.gameObject.SetActive(true);
		stationNameOnGameplay.CrossFadeAlpha(0, 0, false);
		greyOnText.CrossFadeAlpha(0, 0, false);
		stationNameOnGameplay.CrossFadeAlpha(1, 0.5f, false);
		greyOnText.CrossFadeAlpha(1, 0.5f, false);
		CancelInvoke("hideCurrentStation");
		Invoke("hideCurrentStation", 3f);
	}

	void hideCurrentStation(){
		stationNameOnGameplay.CrossFadeAlpha(0, 0.5f, false);
		greyOnText.CrossFadeAlpha(0, 0.5f, false);
	}
}
