/*
 * Button handler that opens the LevelSelection scene on skip.
 */
using UnityEngine;

public class LoadLevelSelection : MonoBehaviour {

    public void OnSkipClick()
    {
        Application.LoadLevel("LevelSelection");
    }
}
