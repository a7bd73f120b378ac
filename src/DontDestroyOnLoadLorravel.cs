using UnityEngine;

public class DontDestroyOnLoadLorravel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Keeps this object across scene loads. Reloading its scene adds another copy.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
