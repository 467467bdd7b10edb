/*
 * Turns the sound flag on, then loads MainMenu two seconds later.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayerPrefs.SetInt("sound",1);
        Invoke("loadNext",2.0f);
	}

    void loadNext()
    {
        Application.LoadLevel("MainMenu");
    }
}
