/*
 * Shows a minutes:seconds:ticks timer in label, counting down or up by invoking minusClock or
 * addClock every 0.015 seconds once StartTimer runs. Awake keeps the inspector values so reset can
 * restore them, and a finished countdown sends functionName to sendMessageGameObjContainer.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopWatch : MonoBehaviour {
	public static StopWatch instance;
	public Text label; 
	public int mili = 0;
	public int sec = 0;
	public int min = 0;
	public bool isCountdown;
	public GameObject sendMessageGameObjContainer;
	public string functionName;
	int origMin;
	int origSec;
	int origMili;

	void Awake(){
		origMin = min;
		origMili = mili;
		origSec = sec;
	}

	void Start () {
		instance = FindObjectOfType(typeof(StopWatch)) as StopWatch;
	}

	public void reset(){
		min = origMin;
		sec = origSec;
		mili = origMili;
		noMoreTime = false;
	}

	/// <summary>
	/// Cancels any earlier invoke of the same method first, so calling this twice does not double
	/// the tick rate; mili keeps its current value.
	/// </summary>
	public void StartTimer(int _sec, int _min){
		noMoreTime = false;
		float ctrInv = 0.015f;
		min = _min;
		sec = _sec;
		if(isCountdown){
			CancelInvoke("minusClock");
			InvokeRepeating("minusClock", ctrInv, ctrInv);
		}else{
			CancelInvoke("addClock");
			InvokeRepeating("addClock", ctrInv, ctrInv);
		}
		
	}



	bool noMoreTime = false;
	void minusClock() {

		if(noMoreTime){
			CancelInvoke("minusClock");
			if(sendMessageGameObjContainer != null && functionName != string.Empty){
				sendMessageGameObjContainer.SendMessage(functionName);
			}
			label.text = 0 + ":00:00";

			return;
		}

		// The flag is raised one tick early: from 0:01:01 this tick still shows 0:00:60, and the
		// next call stops the timer and shows 0:00:00.
		if(min <= 0 && sec <= 1 && mili <= 1){
			noMoreTime = true;
		}


		mili --;
		if(mili <= 0){
			mili = 60;
			sec --;
		}

		if(sec < 0){
			min --;
			sec = 59;
		}



		string minStr =string.Empty;
		minStr = string.Empty + min;

		if(min <= 0){
			min = 0;
		}

		string secStr =string.Empty;
		secStr = string.Empty + sec;
		if(secStr.Length <= 1){
			secStr = "0"+sec;
		}

		string miliStr =string.Empty;
		miliStr = string.Empty + mili;
		if(miliStr.Length == 1){
			miliStr = "0"+miliStr;
		}


		label.text = minStr + ":" + secStr + ":" + miliStr;
	}
	
	/// <summary>
	/// Ticks carry at 60, so 0:59:59 becomes 1:00:00; minutes are never zero-padded.
	/// </summary>
	void addClock() {
		mili ++;
		if(mili >= 60){
			mili = 0;
			sec ++;
		}

		if(sec >= 60){
			min ++;
			sec = 0;
		}

		string minStr =string.Empty;
		minStr = string.Empty + min;

		string secStr =string.Empty;
		secStr = string.Empty + sec;
		if(secStr.Length <= 1){
			secStr = "0"+sec;
		}

		string miliStr =string.Empty;
		miliStr = string.Empty + mili;
		if(miliStr.Length == 1){
			miliStr = "0"+miliStr;
		}

		
		label.text = minStr + ":" + secStr + ":" + miliStr;
	}

	void Update() {
	}
}
