/*
 * Shows or hides shop slots each frame according to their world y. A slot is active only while its
 * y lies within [-40, 1200].
 */
using UnityEngine;

public class UIShopSlotChecker : MonoBehaviour {

    public GameObject slotsContainer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Children are looked up by the name `slot (n)`, with n running from 0 through
		// `childCount`. A name that isn't found is skipped.
		for(int r=0;r<=slotsContainer.transform.childCount;r++)
        {
            Transform slot=slotsContainer.transform.Find("slot ("+r+")");
            if(slot)
            {
                // Example: a slot at y 500 is activated and one at y -100 is deactivated. `Find`
                // still locates inactive children, so a hidden slot reappears once it scrolls back
                // into range.
                if(slot.transform.position.y>=-40f && slot.transform.position.y<=1200f)
                {
                    slot.gameObject.SetActive(true);
                }else
                {
                    slot.gameObject.SetActive(false);
                }
            }
        }
	}
}
