/*
 * Relays public calls to its Enemy: returning it to the pool, scheduling the next bite, and
 * applying bite damage.
 */
using UnityEngine;

public class EnemyAnimation : MonoBehaviour {

	public Enemy enemy;

	void Start () {
	
	}

	public void reset (  ) {
		enemy.poolMe ();
	}

	public void biteAgain () {
		enemy.BITE_NOW();
	}

	public void minusLfeOnBite () {
		enemy.MINUS_LIFE_PLAYER ();
	}

	public void callGameOver () {
	}

	
	void Update () {
	
	}

}
