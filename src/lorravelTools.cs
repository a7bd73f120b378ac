using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Shared helpers: random numbers, positions, scales, rotations, colours, colliders, tweens (through
/// iTween), the internet check and in-place shuffles. Every member is static.
/// </summary>
public static class lorravelTools {

	static System.Random rnd = new System.Random();

	//----------------------------------------- random

	/// <summary>
	/// A whole number from min to max, both included. The bounds may come in either order.
	/// </summary>
	public static int randomInt(int min, int max){
		if(min > max){
			int tmp = min;
			min = max;
			max = tmp;
		}
		return rnd.Next(min, max + 1);
	}

	/// <summary>
	/// A number between the two bounds, which may come in either order.
	/// </summary>
	public static float randomDecimal(float min, float max){
		if(min > max){
			float tmp = min;
			min = max;
			max = tmp;
		}
		return min + (float)rnd.NextDouble() * (max - min);
	}

	//----------------------------------------- tweens

	/// <summary>
	/// Moves go to (x, y) over time seconds after delay seconds. easeType is "expo", "circ",
	/// "bounce", "elastic" or "none" (linear); easeOutFlag picks ease-out (true) or ease-in (false).
	/// isLocal moves the local position, else the world position. tweenName is the name
	/// iTween.StopByName stops it by.
	/// </summary>
	public static void tweenPosition(GameObject go, float time, float x, float y, float delay, string easeType, bool easeOutFlag = true, bool isLocal = true, string tweenName = "none"){
		iTween.MoveTo(go, x, y, time, delay, iTweenEase(easeType, easeOutFlag), isLocal, tweenName);
	}

	/// <summary>
	/// Scales go (local scale) to (x, y) over time seconds after delay seconds, eased as in
	/// tweenPosition.
	/// </summary>
	public static void tweenScale(GameObject go, float time, float x, float y, float delay, string easeType, bool easeOutFlag){
		iTween.ScaleTo(go, x, y, time, delay, iTweenEase(easeType, easeOutFlag), "none");
	}

	/// <summary>
	/// Fades the alpha of the images, texts and sprites on go and its children to alpha over time
	/// seconds after delay seconds. A time of 0 without delay sets it at once.
	/// </summary>
	public static void fadeAlpha(GameObject go, float time, float alpha, float delay){
		iTween.FadeTo(go, alpha, time, delay, "linear", "none");
	}

	static string iTweenEase(string easeType, bool easeOutFlag){
		string kind = "";
		switch(easeType){
		case "expo":
			kind = "Expo";
			break;
		case "circ":
			kind = "Circ";
			break;
		case "bounce":
			kind = "Bounce";
			break;
		case "elastic":
			kind = "Elastic";
			break;
		default:
			return "linear";
		}
		if(easeOutFlag){
			return "easeOut" + kind;
		}
		return "easeIn" + kind;
	}

	//----------------------------------------- positions

	public static void setGameObjectX(GameObject go, float x, bool isLocal = true){
		if(isLocal){
			Vector3 p = go.transform.localPosition;
			go.transform.localPosition = new Vector3(x, p.y, p.z);
		}else{
			Vector3 p = go.transform.position;
			go.transform.position = new Vector3(x, p.y, p.z);
		}
	}

	public static void setGameObjectY(GameObject go, float y, bool isLocal){
		if(isLocal){
			Vector3 p = go.transform.localPosition;
			go.transform.localPosition = new Vector3(p.x, y, p.z);
		}else{
			Vector3 p = go.transform.position;
			go.transform.position = new Vector3(p.x, y, p.z);
		}
	}

	public static void setGameObjectXY(GameObject go, float x, float y, bool isLocal = true){
		if(isLocal){
			Vector3 p = go.transform.localPosition;
			go.transform.localPosition = new Vector3(x, y, p.z);
		}else{
			Vector3 p = go.transform.position;
			go.transform.position = new Vector3(x, y, p.z);
		}
	}

	/// <summary>
	/// Sets the world x.
	/// </summary>
	public static void setTransformX(Transform t, float x){
		Vector3 p = t.position;
		t.position = new Vector3(x, p.y, p.z);
	}

	/// <summary>
	/// The move methods add to the world position.
	/// </summary>
	public static void moveGameObjectX(GameObject go, float dx){
		moveTransformX(go.transform, dx);
	}

	public static void moveGameObjectY(GameObject go, float dy){
		moveTransformY(go.transform, dy);
	}

	public static void moveTransformX(Transform t, float dx){
		Vector3 p = t.position;
		t.position = new Vector3(p.x + dx, p.y, p.z);
	}

	public static void moveTransformY(Transform t, float dy){
		Vector3 p = t.position;
		t.position = new Vector3(p.x, p.y + dy, p.z);
	}

	//----------------------------------------- scale and rotation

	public static void setScaleX(GameObject go, float x){
		Vector3 s = go.transform.localScale;
		go.transform.localScale = new Vector3(x, s.y, s.z);
	}

	public static void setScaleXY(GameObject go, float x, float y){
		Vector3 s = go.transform.localScale;
		go.transform.localScale = new Vector3(x, y, s.z);
	}

	public static void resetRotationToZero(GameObject go){
		go.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
	}

	/// <summary>
	/// Sets the rotation to angleDeg degrees around z.
	/// </summary>
	public static void rotate2d(float angleDeg, GameObject go){
		go.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angleDeg));
	}

	//----------------------------------------- colliders

	/// <summary>
	/// Enables or disables every Collider2D of go and of all its children.
	/// </summary>
	public static void disableEnableColliders2D(bool enable, GameObject go){
		Collider2D[] cols = go.GetComponents<Collider2D>();
		for(int i = 0; i <= cols.Length - 1; i++){
			cols[i].enabled = enable;
		}
		for(int c = 0; c <= go.transform.childCount - 1; c++){
			disableEnableColliders2D(enable, go.transform.GetChild(c).gameObject);
		}
	}

	//----------------------------------------- colours (assigned as given)

	public static void changeTextColor(Color c, Text t){
		t.color = c;
	}

	public static void changeColorImage(Color c, Image img){
		img.color = c;
	}

	public static void changeSpriteColor(Color c, GameObject go){
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if(sr){
			sr.color = c;
		}
	}

	public static void changeGameObjectColor(GameObject go, Color c){
		changeSpriteColor(c, go);
	}

	//----------------------------------------- internet

	public static bool checkInternet(){
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	//----------------------------------------- shuffles (in place)

	public static void RandomizeIntArrayList(List<int> list){
		shuffle(list);
	}

	public static void RandomizeStringArrayList(List<string> list){
		shuffle(list);
	}

	public static void RandomizeAudioClip(AudioClip[] arr){
		shuffle(arr);
	}

	static void shuffle<T>(IList<T> list){
		for(int i = list.Count - 1; i >= 1; i--){
			int j = rnd.Next(i + 1);
			T tmp = list[i];
			list[i] = list[j];
			list[j] = tmp;
		}
	}
}

namespace lorravelSpace {

	/// <summary>
	/// The GameObject extension forms of lorravelTools' position helpers.
	/// </summary>
	public static class lorravelExtensions {

		public static void setGameObjectX(this GameObject go, float x, bool isLocal = true){
			lorravelTools.setGameObjectX(go, x, isLocal);
		}

		public static void setGameObjectXY(this GameObject go, float x, float y, bool isLocal = true){
			lorravelTools.setGameObjectXY(go, x, y, isLocal);
		}

		public static void tweenPosition(this GameObject go, float time, float x, float y, float delay, string easeType, bool easeOutFlag = true, bool isLocal = true, string tweenName = "none"){
			lorravelTools.tweenPosition(go, time, x, y, delay, easeType, easeOutFlag, isLocal, tweenName);
		}
	}
}
