/*
 * Main menu button handlers. Play loads Story after a one-second delay, Credits and Back switch
 * scenes, Quit exits, and ChangeSound toggles the shared sound flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuControl : MonoBehaviour {
    public Sprite SoundOff;
    public Sprite SoundOn;
    public void Play()
    {
        Invoke("LoadStory", 1.0f);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Credits()
    {
        Application.LoadLevel("Credits");
    }

    public void Back()
    {
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Flips the PlayerPrefs sound flag and swaps the button icon; SoundManager polls this flag
    /// every frame. Any stored value other than 1 counts as off, so the press sets it to 1.
    /// </summary>
    public void ChangeSound(GameObject button)
    {
        print(""  +  PlayerPrefs.GetInt("sound"));

        Image ButtonImage = button.GetComponent<Image>();

        if(PlayerPrefs.GetInt("sound") == 1)
        {
            PlayerPrefs.SetInt("sound", 0); //turn off
            ButtonImage.sprite = SoundOff;
        }
        else
        {
            PlayerPrefs.SetInt("sound", 1);//turn on
            ButtonImage.sprite = SoundOn;
        }
    }
    private void LoadStory()
    {
        Application.LoadLevel("Story");
    }

}
