using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pools inactive instances by prefab name. pooledObjects[i] always holds the spares for
/// objectPrefabs[i].
/// </summary>
public class ObjectPool : MonoBehaviour {
	// enables us to have a singlton referance to this class 
	public static ObjectPool instance;
	
	// objectPrefabs and amountToBuffer are filled in the inspector
	public GameObject[] objectPrefabs;
	public List<GameObject>[] pooledObjects;
	public int[] amountToBuffer;
	
	// this is a buffer amount so if no amount is specified this is the 
	// amount that will be used.
	public int defaultBufferAmount = 3;
	
	// parent container object that pooled objects are placed into so the scene 
	// doesn't get too cluttered with objects in the hierchy
	protected GameObject containerObject;

	private void Awake()
	{	
		// when we awake set the singleton referance to this class
		instance = this;
	}
	
	void Start () 
	{
		// The pool is built 0.7 seconds after Start. Until then pooledObjects is null, so no
		// object may be requested or returned before that.
		Invoke("START_ME", 0.7f);
	}

	void START_ME(){
		// create a new gameobject called object pool that all the objects in our object pool will be placed in
		containerObject = new GameObject("ObjectPool");
		// The "ObjectPool" tag must exist in the project's tag list, or Unity throws when it is
		// assigned.
		containerObject.tag = "ObjectPool";
		// create a new array that will contain all the instantiated objects
		pooledObjects = new List<GameObject>[objectPrefabs.Length];
		
		// cache a counter
		int i = 0;
		
		// for each item in our object prefab array
		foreach(GameObject objectPrefab in objectPrefabs)
		{
			// the current objectPrefab type is a new list of gameobjects
			pooledObjects[i] = new List<GameObject>();
			
			
			// amountToBuffer pairs with objectPrefabs by index. With 5 prefabs and 3 amounts, the
			// last two prefabs get defaultBufferAmount each.
			int bufferAmount;
			// if the current pooled prefab has a buffer amount
			if(i < amountToBuffer.Length)
				// set the amount to buffer for this prefab
				bufferAmount = amountToBuffer[i];
			else
				// otherwise use the default buffer amount
				bufferAmount = defaultBufferAmount;
			
			// for the amount to buffer
			for(int j = 0; j < bufferAmount; j++)
			{
				GameObject newObj = Instantiate(objectPrefab);
				// Drops the "(Clone)" suffix so the name matches the prefab. Both lookup and
				// PoolObject match only by name.
				newObj.name = objectPrefab.name;
				PoolObject(newObj);
			}
			
			i ++;
		}
	}


	/// <summary>
	/// Hands out the oldest spare of the named prefab, active at scene root and optionally placed
	/// at lorravelVec2. Returns null for an unknown name, or when the pool is empty and onlyPooled
	/// is true.
	/// </summary>
	public GameObject GetObjectForType(string objectType, bool onlyPooled = true, Vector2 lorravelVec2 = default(Vector2), int _i = 1, bool doNotSetPositionHere = false, bool isTweenPos = false, bool isTransformSurvivorZomby = false)
	{
		//for each object in our pooledObjects array
		for(int i = 0; i < objectPrefabs.Length; i++)
		{
			// eventually may want to look at avoiding string compare
			// it is usually ok to do string compare in menus really only need to unsure that there are no strings concatenated or constructed on the fly this allocates new strings which can cause garbage collection.
			if(objectPrefabs[i].name == objectType){
				// if the object is inactive i.e. being stored in the pool
				if(pooledObjects[i].Count > 0)
				{
					GameObject pooledObject = pooledObjects[i][0];
					pooledObjects[i].RemoveAt(0);
					// set the scene root as this objects parent
					pooledObject.transform.parent = null;
					pooledObject.SetActiveRecursively(true);
                    //  setting manual position
					if(!doNotSetPositionHere){
						if(isTweenPos){
							lorravelTools.setGameObjectXY(pooledObject, lorravelVec2.x, lorravelVec2.y, false);
							// isTweenPos and isTransformSurvivorZomby require an Enemy component
							// on the prefab.
							pooledObject.GetComponent<Enemy>().isGalingSaLabasNgTrain = true;

							// The object starts at the requested point, and the tween is given a Y
							// one unit lower.
							lorravelTools.tweenPosition(pooledObject, 0.4f, lorravelVec2.x, lorravelVec2.y - 1f, 0f, "circ", true, false, "none");
						}else{
							lorravelTools.setGameObjectXY(pooledObject, lorravelVec2.x, lorravelVec2.y, false);
						}
					}

					if(isTransformSurvivorZomby){
						pooledObject.GetComponent<Enemy>().palitZomby();
					}

					// return a reference to this object
					return pooledObject;
				}
				else if(!onlyPooled)
				{   
					// if this objectType is not pooled and we want to create more even not pooled
					
					// create a new object of the prefab at index [i] in the objectPrefabs array
					return Instantiate(objectPrefabs[i]);
				}
				// The first name match ends the search, so with duplicate prefab names only the
				// first entry is ever served.
				break;
			}
		}
		
		// if no object of this type is active at moment or able to be instantiated (not able to be pooled)
		return null;
	}


	/// <summary>
	/// Survivor variant. The prefab must carry a Survivor component, and setKind runs on every
	/// pooled hand-out, even with "none".
	/// </summary>
	public GameObject GetObjectForTypeSurvivor(string objectType, bool onlyPooled = true, Vector2 lorravelVec2 = default(Vector2), int _i = 1, bool hasOwnPosition = false, string survivorKind = "none")
	{
		//for each object in our pooledObjects array
		for(int i = 0; i < objectPrefabs.Length; i++)
		{
			// eventually may want to look at avoiding string compare
			// it is usually ok to do string compare in menus really only need to unsure that there are no strings concatenated or constructed on the fly this allocates new strings which can cause garbage collection.
			if(objectPrefabs[i].name == objectType){
				// if the object is inactive i.e. being stored in the pool
				if(pooledObjects[i].Count > 0)
				{
					GameObject pooledObject = pooledObjects[i][0];
					pooledObjects[i].RemoveAt(0);
					// set the scene root as this objects parent
					pooledObject.transform.parent = null;
					pooledObject.SetActiveRecursively(true);
					//  setting manual position
					if(!hasOwnPosition){
						lorravelTools.setGameObjectXY(pooledObject, lorravelVec2.x, lorravelVec2.y, false);
					}
					pooledObject.GetComponent<Survivor>().setKind(survivorKind);
					
					// return a reference to this object
					return pooledObject;
				}
				else if(!onlyPooled)
				{   
					// if this objectType is not pooled and we want to create more even not pooled
					
					// create a new object of the prefab at index [i] in the objectPrefabs array
					return Instantiate(objectPrefabs[i]);
				}
				break;
			}
		}
		
		// if no object of this type is active at moment or able to be instantiated (not able to be pooled)
		return null;
	}




	/// <summary>
	/// Deactivates obj and parents it under the container for reuse. An object whose name matches
	/// no prefab, such as a "(Clone)" from the non-pooled branch, is left as it is.
	/// </summary>
	public void PoolObject(GameObject obj)
	{
		// loop through all the entries in the prefab array
		for(int i = 0; i < objectPrefabs.Length; i++)
		{	
			// if the names match 
			if(objectPrefabs[i].name == obj.name)
			{
				// disable the object
				obj.SetActiveRecursively(false);
				// set the container as this objects parent transform
				obj.transform.parent = containerObject.transform;
				// add the object to the list
				pooledObjects[i].Add(obj);
				
				// break out of the loop
				return;
			}
		}
		
		// if we get this far then this object has no corresponding entry in the pool 
	}

	public void PoolAllObject(){
	}

}
