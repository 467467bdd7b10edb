/*
 * Skip button handler that loads the LevelSelection scene.
 */
using UnityEngine;

public class SkipManager : MonoBehaviour {

    public void OnSkip()
    {
        Application.LoadLevel("LevelSelection");
    }
}
