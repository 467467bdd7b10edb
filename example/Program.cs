/*
 * Plays one scripted session from Startup to Quit. Scenes.Open builds the first scene, each
 * Scenes.Play runs game time a frame at a time, and direct calls on the game's scripts stand in
 * for a player's taps. Say, Ads and Music print what a player would see. Calls and plays alternate
 * because a scene that a script asks for loads only after a played frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game through from its startup scene as a player would, and prints what the player sees.
/// </summary>
public static class Program
{
    static void Say(string text)
    {
        // At 1.5 s of game time this prints "  1.50s  MainMenu: " before the text, with the time
        // padded to six characters.
        System.Console.WriteLine(Time.time.ToString("0.00").PadLeft(6) + "s  " + Application.loadedLevelName + ": " + text);
    }

    static void Ads()
    {
        AdmobAd ads = AdmobAd.Instance();
        Say("banner loaded " + ads.bannerLoaded + ", shown " + ads.bannerShown + "; interstitial loaded "
            + ads.interstitialLoaded + ", shown " + ads.interstitialShown);
    }

    static void Music()
    {
        Say("sound " + PlayerPrefs.GetInt("sound") + ", button " + GameObject.Find("SoundButton").GetComponent<Image>().sprite.name
            + ", music playing " + Scenes.Find<AudioSource>().isPlaying);
    }

    public static void Main()
    {
        Scenes.Open("Startup");
        Scenes.Play(2 * Scenes.Step);
        Ads();
        Music();
        // Two presses turn the sound off and then back on, and each is followed by a frame before
        // Music reports.
        for (int i = 0; i < 2; i++)
        {
            Scenes.Find<MenuControl>().ChangeSound(GameObject.Find("SoundButton"));
            Scenes.Play(Scenes.Step);
            Music();
        }
        AdManager._instance.LoadBanner();
        AdManager._instance.showBanner();
        Ads();
        Scenes.Find<MenuControl>().Play();
        // Play opens the Story one second after the press, so the line printed at 0.75 s still
        // shows MainMenu.
        Scenes.Play(0.75f);
        Say("Play pressed 0.75 s ago");
        Scenes.Play(0.25f);
        Scenes.Find<SkipManager>().OnSkip();
        Scenes.Play(2 * Scenes.Step);
        SelectLevel select = Scenes.Find<SelectLevel>();
        // Blue marks the locked level buttons. Level2 is not unlocked here, so pressing it leaves
        // the scene unchanged.
        Say("blue: " + string.Join(" ", select.AllLevelButton.Where(b => b.GetComponent<Image>().color.Equals(Color.blue)).Select(b => b.name)));
        select.canPlay(GameObject.Find("Level2"));
        Scenes.Play(Scenes.Step);
        select.canPlay(GameObject.Find("Level1"));
        Scenes.Play(2 * Scenes.Step);
        ItemsControlller items = Scenes.Find<ItemsControlller>();
        items.ShowHint();
        Say("hint on " + items.CollectiveItems.First(item => item.transform.position.Equals(items.HintGO.transform.position)).name);
        Scenes.Play(1f);
        Say("hint shown " + items.HintGO.activeInHierarchy + ", interstitial loaded " + AdmobAd.Instance().interstitialLoaded);
        GameObject other = items.AllItems.First(item => !items.CollectiveItems.Contains(item));
        items.ItemSelected(other);
        Say(other.name + " (not picked) clicked, still there " + other.activeInHierarchy);
        // Each pass prints the state and then clicks the object named on one label. A found item
        // goes inactive, so GameObject.Find only matches items still in play.
        foreach (Button label in items.ColltiveItemText)
        {
            Say("timer " + items.timer.text + ", labels " + string.Join(", ", items.ColltiveItemText.Select(b => "'" + b.GetComponentInChildren<Text>().text + "'"))
                + "; tray " + string.Join(" ", items.ImageRef.Select(image => image.sprite == null ? "-" : image.sprite.name)));
            items.ItemSelected(GameObject.Find(label.GetComponentInChildren<Text>().text));
            Scenes.Play(Scenes.Step);
        }
        Scenes.Play(Scenes.Step);
        Say("NextLevel " + PlayerPrefs.GetString("NextLevel") + ", Level2 unlocked " + PlayerPrefs.HasKey("Level2"));
        Ads();
        Scenes.Find<NextMenuScript>().OnNext();
        Scenes.Play(30f);
        Say("timer " + Scenes.Find<ItemsControlller>().timer.text);
        Scenes.Play(31f);
        Ads();
        Scenes.Find<NextMenuScript>().OnrRetry();
        Scenes.Play(2 * Scenes.Step);
        Say("Escape held");
        // Hold keeps Escape down for the next frame only, and in that frame the level goes back to
        // MainMenu.
        Input.Hold(KeyCode.Escape);
        Scenes.Play(2 * Scenes.Step);
        Music();
        Scenes.Find<MenuControl>().Quit();
        // Quit only sets hasQuit here, so Main returns normally after this line.
        Say("Quit pressed, game ended " + Application.hasQuit);
    }
}
