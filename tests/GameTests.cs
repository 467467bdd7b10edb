/*
 * Checks the game scene by scene. The constructor resets the shared ad flags and prefs, builds
 * Startup and plays two frames, so each test begins on MainMenu. Open<T> builds a scene, gives it
 * one frame so its Start methods run, and returns the first T found. Then plays one frame and
 * asserts which scene is loaded after it, because a load takes effect only after a frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the game at its startup scene and plays the example's scenes. The stand-in's
// state is static, so the tests stay in this one class, which xunit runs one test at a time.
public class GameTests
{
    const float Step = Scenes.Step;
    /// <summary>
    /// Instance returns one shared object, so flags set by an earlier test stay until they are
    /// reset below.
    /// </summary>
    AdmobAd ads = AdmobAd.Instance();

    public GameTests()
    {
        ads.bannerLoaded = ads.bannerShown = ads.interstitialLoaded = ads.interstitialShown = false;
        PlayerPrefs.DeleteAll();
        Scenes.Open("Startup");
        // Startup's scripts leave the game on MainMenu within these two frames, as the first test
        // asserts.
        Scenes.Play(2 * Step);
    }

    static T Open<T>(string scene) where T : Object
    {
        Scenes.Open(scene);
        Scenes.Play(Step);
        return Scenes.Find<T>();
    }

    static void Then(string scene)
    {
        Scenes.Play(Step);
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void StartupKeepsAdManagerPreloadsTheInterstitialAndGoesToMainMenu()
    {
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Find gives the newest object of a name, so these are this startup's own.
        Assert.Same(AdManager._instance.gameObject, GameObject.Find("AdManager"));
        Assert.Same(AdManager._instance.AdAgent.gameObject, GameObject.Find("AdAgent"));
        Assert.Same(AdManager._instance.AdListener.gameObject, GameObject.Find("AdListener"));
        Assert.True(ads.interstitialLoaded);
        Assert.False(ads.interstitialShown);
    }

    [Fact]
    public void SplashForcesSoundOnAndGoesToMainMenuAfterTwoSeconds()
    {
        // Sound starts at 0 so that the splash setting it to 1 is visible.
        PlayerPrefs.SetInt("sound", 0);
        Open<MenuControl>("Credits");
        new GameObject("GameSettings").AddComponent<GameSettings>();
        Scenes.Play(Step);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        // Counting from the moment Credits opens: Open's frame ends at 0.25 s and GameSettings
        // first runs at 0.5 s. Seven more frames reach 2.25 s, which must still be Credits, and
        // Then's frame at 2.5 s must load MainMenu.
        Scenes.Play(2 - Step);
        Assert.Equal("Credits", Application.loadedLevelName);
        Then("MainMenu");
    }

    [Fact]
    public void MenuPlaysTheStoryAfterOneSecondAndOpensCreditsBackAndQuit()
    {
        Scenes.Find<MenuControl>().Play();
        // Two frames reach 0.5 s after the press. Then at 0.75 s still sees MainMenu, and at 1 s
        // it sees the Story.
        Scenes.Play(1 - 2 * Step);
        Then("MainMenu");
        Then("Story");
        Open<MenuControl>("MainMenu").Credits();
        Then("Credits");
        Scenes.Find<MenuControl>().Back();
        Then("MainMenu");
        Scenes.Find<MenuControl>().Quit();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SoundButtonFlipsThePrefTheSpriteAndTheMusic()
    {
        GameObject button = GameObject.Find("SoundButton");
        AudioSource music = Scenes.Find<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
        Scenes.Find<MenuControl>().ChangeSound(button);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("SoundOff", button.GetComponent<Image>().sprite.name);
        // The pref and the sprite change at once, but the music is checked only after a frame.
        Then("MainMenu");
        Assert.False(music.isPlaying || music.loop);
        Scenes.Find<MenuControl>().ChangeSound(button);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("SoundOn", button.GetComponent<Image>().sprite.name);
        Then("MainMenu");
        Assert.True(music.isPlaying && music.loop);
    }

    [Fact]
    public void SkippingTheStoryOpensLevelSelection()
    {
        Open<SkipManager>("Story").OnSkip();
        Then("LevelSelection");
        Open<LoadLevelSelection>("Story").OnSkipClick();
        Then("LevelSelection");
    }

    [Fact]
    public void LevelSelectionTintsAndIgnoresLockedLevels()
    {
        PlayerPrefs.SetInt("Level3", 1);
        SelectLevel select = Open<SelectLevel>("LevelSelection");
        // Range(2, 9) gives Level2 to Level10. Leaving out the unlocked Level3, these eight must
        // be blue in button order, and Level1 never is.
        Assert.Equal(Enumerable.Range(2, 9).Where(n => n != 3).Select(n => "Level" + n),
            select.AllLevelButton.Where(b => b.GetComponent<Image>().color.Equals(Color.blue)).Select(b => b.name));
        select.canPlay(GameObject.Find("Level2"));
        Then("LevelSelection");
        select.canPlay(GameObject.Find("Level1"));
        Then("Level1");
    }

    [Fact]
    public void FindingEveryPickedItemFillsTheTrayUnlocksTheNextLevelAndOpensNext()
    {
        ItemsControlller items = Open<ItemsControlller>("Level3");
        Assert.Equal("Level3", PlayerPrefs.GetString("CurrentLevel"));
        // One frame into the level, its timer shows 59.
        Assert.Equal("59", items.timer.text);
        string[] labels = items.ColltiveItemText.Select(b => b.GetComponentInChildren<Text>().text).ToArray();
        // The labels name distinct items, as many as there are items to find.
        Assert.Equal(items.CollectiveItems.Length, labels.Distinct().Intersect(Scenes.Items).Count());
        GameObject other = items.AllItems.First(item => !labels.Contains(item.name));
        items.ItemSelected(other);
        Assert.True(other.activeInHierarchy);
        Assert.Null(items.ImageRef[0].sprite);
        // Finding label i's item hides it, clears that label, puts its sprite in tray slot i and
        // sets Zoom there. The last find opens Next one frame later.
        for (int i = 0; i < labels.Length; i++)
        {
            GameObject item = GameObject.Find(labels[i]);
            items.ItemSelected(item);
            Assert.False(item.activeInHierarchy);
            Assert.Equal("", items.ColltiveItemText[i].GetComponentInChildren<Text>().text);
            Assert.Equal(labels[i], items.ImageRef[i].sprite.name);
            Assert.True(items.ImageRef[i].GetComponent<Animator>().GetBool("Zoom"));
            Then(i < labels.Length - 1 ? "Level3" : "Next");
        }
        // Finishing Level3 unlocks Level4 with the int 1 and stores its name as NextLevel.
        Assert.Equal(1, PlayerPrefs.GetInt("Level4"));
        Assert.Equal("Level4", PlayerPrefs.GetString("NextLevel"));
    }

    [Fact]
    public void RunningOutOfTimeOpensRetry()
    {
        ItemsControlller items = Open<ItemsControlller>("Level1");
        // Together with Open's frame, this leaves one frame before startTime, provided startTime
        // is a whole number of steps. The timer then reads 0, and Then's frame reaches startTime
        // and opens Retry.
        Scenes.Play(items.startTime - 2 * Step);
        Assert.Equal("0", items.timer.text);
        Then("Retry");
    }

    [Fact]
    public void HintShowsAnItemNotFoundYetForOneSecondOncePerLevel()
    {
        ItemsControlller items = Open<ItemsControlller>("Level1");
        // The first item is found before the hint is asked for, so the hint must land on one of
        // the rest.
        items.ItemSelected(items.CollectiveItems[0]);
        items.ShowHint();
        Assert.True(items.HintGO.activeInHierarchy);
        Assert.Contains(items.CollectiveItems.Skip(1), item => item.transform.position.Equals(items.HintGO.transform.position));
        // The hint is still up at 0.75 s and gone at 1 s, and a second ShowHint in the same level
        // shows nothing.
        Scenes.Play(1 - Step);
        Assert.True(items.HintGO.activeInHierarchy);
        Scenes.Play(Step);
        Assert.False(items.HintGO.activeInHierarchy);
        items.ShowHint();
        Assert.False(items.HintGO.activeInHierarchy);
    }

    [Fact]
    public void AfterALevelNextRetryAndBackButtonsGoWhereTheySay()
    {
        Open<ItemsControlller>("Level4");
        Open<NextMenuScript>("Retry").OnrRetry();
        Then("Level4");
        PlayerPrefs.SetString("NextLevel", "Level5");
        Open<NextMenuScript>("Next").OnNext();
        Then("Level5");
        // Having just played Level10, Next goes to Final even though NextLevel still names Level5.
        Open<ItemsControlller>("Level10");
        Open<NextMenuScript>("Next").OnNext();
        Then("Final");
        Open<NextMenuScript>("Final").OnBack();
        Then("MainMenu");
        Open<NextMenuScript>("Next").OnMainMenu();
        Then("MainMenu");
    }

    [Fact]
    public void EscapeGoesToMainMenu()
    {
        foreach (string scene in new[] { "LevelSelection", "Level1", "Next" })
        {
            Open<Object>(scene);
            // The key is held only for the frame that Then plays.
            Input.Hold(KeyCode.Escape);
            Then("MainMenu");
        }
    }

    [Fact]
    public void FirstRunStoresCurrentLevelAsTheIntZero()
    {
        Assert.True(PlayerPrefs.HasKey("CurrentLevel"));
        // After startup, CurrentLevel holds the int 0, so GetString, which reads only string
        // values here, gives "".
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("", PlayerPrefs.GetString("CurrentLevel"));
    }

    [Fact]
    public void LevelsPreloadTheInterstitialAndNextShowsIt()
    {
        // Cleared after Startup's preload so that the level's own load can be seen.
        ads.interstitialLoaded = false;
        Open<Object>("Level1");
        Assert.True(ads.interstitialLoaded);
        Assert.False(ads.interstitialShown);
        Open<Object>("Next");
        Assert.True(ads.interstitialShown);
        ads.interstitialLoaded = ads.interstitialShown = false;
        AdManager._instance.LoadAndShowIntestitial();
        Assert.True(ads.interstitialLoaded && ads.interstitialShown);
    }

    [Fact]
    public void BannerLoadsAsASmartBannerAtTheBottomAndShowsHidesAndGoes()
    {
        AdManager._instance.LoadBanner();
        Assert.True(ads.bannerLoaded);
        Assert.Equal(AdmobAd.BannerAdType.Universal_SmartBanner, ads.bannerType);
        Assert.Equal(AdmobAd.AdLayout.Bottom_Centered, ads.bannerLayout);
        AdManager._instance.HideBanner();
        Assert.False(ads.bannerShown);
        AdManager._instance.showBanner();
        Assert.True(ads.bannerShown);
        AdManager._instance.DestroyBanner();
        Assert.False(ads.bannerLoaded || ads.bannerShown);
    }
}
