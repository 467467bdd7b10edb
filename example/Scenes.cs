/*
 * Stands in for the engine's scene loading. Open records a scene and builds it at once. Play runs
 * frames through Time.Frame and, after each one, builds whatever scene Application.Load reports
 * the scripts asked for. Build creates, by scene name, the objects and fields each scene's scripts
 * expect, under the names that the scripts and tests look up.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds in code the objects each scene's scripts need, with the names they
/// match on, and loads the scene the scripts ask for at the end of each frame.
/// </summary>
public static class Scenes
{
    public const float Step = 0.25f;
    public static readonly string[] Items = { "Cup", "Key", "Hat", "Book", "Lamp", "Shoe", "Clock", "Ring" };

    public static void Open(string scene)
    {
        Application.LoadLevel(scene);
        // No frame runs here, so the new scene's Start methods first run on the next Play.
        Build(Application.Load());
    }

    // Plays that much game time, a frame at a time.
    public static void Play(float seconds)
    {
        // Runs whole steps until the played time reaches seconds. Play(0.3f) therefore runs two
        // frames: at 0 and at 0.25 the count is still below 0.3, and at 0.5 it stops.
        for (float played = 0; played < seconds; played += Step)
        {
            Time.Frame(Step);
            string loaded = Application.Load();
            if (loaded != null) Build(loaded);
        }
    }

    public static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void Build(string scene)
    {
        System.Console.WriteLine("== " + scene);
        if (scene == "Startup")
        {
            Add<GameSettings>("GameSettings");
            Add<InitScript>("InitScript");
            AdManager ads = Add<AdManager>("AdManager");
            ads.AdAgent = new GameObject("AdAgent").transform;
            ads.AdListener = new GameObject("AdListener").transform;
        }
        else if (scene == "Credits")
            Add<MenuControl>("Menu");
        else if (scene == "MainMenu")
        {
            MenuControl menu = Add<MenuControl>("Menu");
            menu.SoundOn = new Sprite { name = "SoundOn" };
            menu.SoundOff = new Sprite { name = "SoundOff" };
            Add<Image>("SoundButton").sprite = menu.SoundOn;
            Add<AudioSource>("Music").gameObject.AddComponent<SoundManager>();
        }
        else if (scene == "Story")
        {
            Add<SkipManager>("Skip");
            Add<LoadLevelSelection>("SkipButton");
        }
        else if (scene == "LevelSelection")
        {
            SelectLevel select = Add<SelectLevel>("SelectLevel");
            // SelectLevel sizes AllLevelButton itself. The buttons are named Level1 upward, the
            // names that canPlay is handed through GameObject.Find.
            for (int i = 0; i < select.AllLevelButton.Length; i++)
            {
                select.AllLevelButton[i] = Add<Button>("Level" + (i + 1));
                select.AllLevelButton[i].gameObject.AddComponent<Image>();
            }
        }
        else if (scene.StartsWith("Level"))
        {
            ItemsControlller items = Add<ItemsControlller>("Items");
            items.timer = Add<Text>("Timer");
            for (int i = 0; i < items.ColltiveItemText.Length; i++)
            {
                items.ColltiveItemText[i] = Add<Button>("Label" + i);
                Add<Text>("LabelText").transform.parent = items.ColltiveItemText[i].transform;
            }
            for (int i = 0; i < items.ImageRef.Length; i++)
                items.ImageRef[i] = Add<Animator>("Tray" + i).gameObject.AddComponent<Image>();
            items.HintGO = new GameObject("Hint");
            items.HintGO.SetActive(false);
            items.AllItems = new GameObject[Items.Length];
            items.ItemSprites = new Sprite[Items.Length];
            for (int i = 0; i < Items.Length; i++)
            {
                items.AllItems[i] = new GameObject(Items[i]);
                // Each item sits at an x equal to its index, so a position picks out one item,
                // which is how the hint's target is identified.
                items.AllItems[i].transform.position = new Vector3(i, 0, 0);
                items.ItemSprites[i] = new Sprite { name = Items[i] };
            }
            Add<loadinter>("loadinter");
        }
        else
        {
            // Every other scene name, such as Next, Retry and Final, gets the after-level menu,
            // and only Final goes without showinter.
            Add<NextMenuScript>("NextMenu");
            if (scene != "Final") Add<showinter>("showinter");
        }
    }
}
