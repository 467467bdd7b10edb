using UnityEngine;

public class InitScript : MonoBehaviour {

    void Start()
    {
        // This stores an int under the same key that other scripts save and read as a string level
        // name.
        PlayerPrefs.SetInt("CurrentLevel", 0);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
