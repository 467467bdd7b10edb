using UnityEngine;

public class showinter : MonoBehaviour {

	void Start () {
		// Shows only what was preloaded earlier; the instance field must already be set.
		AdManager._instance.ShowInterstitial();

	}
	
	// Update is called once per frame
	void Update () {

	} 
}
