/*
 * Handlers for the end-of-level screens, routing by scene names that ItemsControlller stored in
 * PlayerPrefs.
 */
using UnityEngine;

public class NextMenuScript : MonoBehaviour {

    public void OnNext()
    {
        // Level10 routes to Final instead of the stored NextLevel name.
        if (PlayerPrefs.GetString("CurrentLevel") == "Level10")
        {
            Application.LoadLevel("Final");
        }
        else
        {
            Application.LoadLevel(PlayerPrefs.GetString("NextLevel"));
        }
    }

    public void OnrRetry()
    {
        Application.LoadLevel(PlayerPrefs.GetString("CurrentLevel"));
    }

    public void OnMainMenu()
    {
        Application.LoadLevel("MainMenu");
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
    }

    public void OnBack()
    {
        Application.LoadLevel("MainMenu");
    }
}
