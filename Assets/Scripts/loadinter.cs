using UnityEngine;

public class loadinter : MonoBehaviour {

	void Start () {
		// Needs the startup scene to have run first, else the instance field is null.
		AdManager._instance.LoadAndHideIntestitial();
	}
	
	// Update is called once per frame
	void Update () {
	
	} 
}
