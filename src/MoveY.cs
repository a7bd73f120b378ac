using UnityEngine;

public class MoveY : MonoBehaviour {
	public float mainSpeed;
	private Transform myTransform;
	public bool isLocal;
	
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Every re-enable, such as coming back out of the pool, puts the object at Y 171 again.
	/// </summary>
	void OnEnable(){
		lorravelTools.setGameObjectY(this.gameObject, 171f, false);
	}

	void FixedUpdate(){
		//  this is local position
		if(isLocal){
			myTransform.localPosition = new Vector2(myTransform.localPosition.x, myTransform.localPosition.y+mainSpeed);
			// In local mode the object wraps from local Y 1000 back to -90, so it scrolls in a
			// loop.
			if(this.transform.localPosition.y >= 1000f){
				lorravelTools.setGameObjectY(this.gameObject, -90f, true);
			}
		}else {
			// World-space movement never wraps.
			myTransform.position = new Vector2(myTransform.position.x, myTransform.position.y+mainSpeed);
		}
		
	}
}
