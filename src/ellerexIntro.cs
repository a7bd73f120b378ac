using UnityEngine;

public class ellerexIntro : MonoBehaviour {
	public Animator character;

	// Use this for initialization
	void Start () {
		float slideTime=2;
		// Slides to x -0.2 over 2 s. The animation starts 0.33 s after the slide ends.
		lorravelTools.tweenPosition(gameObject, slideTime, -0.2f, gameObject.transform.position.y, 0.12f, "none", true, false, "none");
		Invoke("playAlong", slideTime+0.33f);
	}
	private void playAlong(){
		character.Play("playAlong");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
