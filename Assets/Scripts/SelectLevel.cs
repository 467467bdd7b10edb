/*
 * Shows the level buttons, tinting locked ones blue and loading a level only when its unlock key
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour {
    public Button[] AllLevelButton = new Button[10];

	// Use this for initialization
	void Start () {
        // Level1 is always unlocked. Other LevelN keys are written by ItemsControlller on a win,
        // so button names must match those keys exactly.
        PlayerPrefs.SetInt("Level1", 1);
        foreach(Button level in AllLevelButton)
        {
            if (!PlayerPrefs.HasKey(level.name))
            {
                Image ButtonImage = level.GetComponent<Image>();
                ButtonImage.color = Color.blue;
            }
        }
	}

    public void canPlay(GameObject selectedLevel)
    {
        string LevelName = selectedLevel.name;
        print(LevelName);
        if (PlayerPrefs.HasKey(LevelName))
        {
            Application.LoadLevel(LevelName);
        }
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}
}
