using UnityEngine;

public class FireWorkDestroy :MonoBehaviour {



	// Use this for initialization
	void Start () {
		// Removes the effect five seconds after it spawns, so nothing else needs to clean it up.
		Destroy (gameObject, 5f);
	}
	

}
