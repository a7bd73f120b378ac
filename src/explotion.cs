using UnityEngine;

public class explotion : MonoBehaviour {


	void OnEnable(){
	}
	/// <summary>
	/// The only pooling path shown here, since Update is empty.
	/// </summary>
	public void balikSaPool(){
		ObjectPool.instance.PoolObject(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
