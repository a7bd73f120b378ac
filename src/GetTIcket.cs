/*
 * When this object is enabled, it reads the current station number and shows the one ticket object
 * that matches it, hiding the rest. Stations 4, 6, 8 and 11 map to ticketKind entries 0 to 3, and
 * any other station leaves the tickets as they were.
 */
using UnityEngine;


public class GetTIcket : MonoBehaviour {

	public GameObject[] ticketKind;


	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){

		switch(Station.instance.CURRENT_STATION_NUM){
		case 4:
			showTaft();
			break;
		
		case 6:
			showAlabang();
			break;
		
		case 8:
			showNaga();
			break;
		
		case 11:
			showCebu();
			break;

		}
	}

	public void showTaft () {
		// Every entry is hidden first, so only one ticket stays visible; ticketKind needs at least
		// four entries for showCebu.
		for(int b = 0; b <= ticketKind.Length - 1; b++) 
		ticketKind[b].SetActive(false);
		ticketKind[0].SetActive(true);
	}

	public void showAlabang () {
		for(int b = 0; b <= ticketKind.Length - 1; b++) 
		ticketKind[b].SetActive(false);
		ticketKind[1].SetActive(true);
	}

	public void showNaga () {
		for(int b = 0; b <= ticketKind.Length - 1; b++) 
		ticketKind[b].SetActive(false);
		ticketKind[2].SetActive(true);
	}

	public void showCebu () {
		for(int b = 0; b <= ticketKind.Length - 1; b++) 
		ticketKind[b].SetActive(false);
		ticketKind[3].SetActive(true);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
