using UnityEngine;

/// <summary>
/// Holds references to child objects and has no behaviour of its own.
/// </summary>
public class lamangLoob : MonoBehaviour {
	public GameObject phone;
	public GameObject nVissionAttack;
	public GameObject nVissionNormal;
	public GameObject ugatNormal;
	public GameObject ugatAttack;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
