/*
 * Runs one timed find-the-items level. Start picks distinct random entries from AllItems into
 * CollectiveItems and writes their names onto the buttons. Update counts the timer down and loads
 * Retry, Next or MainMenu. ItemSelected marks a find by clearing its label, showing its sprite in
 * the next ImageRef slot and deactivating the clicked object. CheckWin counts the inactive
 * collectibles and, once all are gone, unlocks the next level in PlayerPrefs. ShowHint flashes
 * HintGO over one remaining item.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ItemsControlller : MonoBehaviour {

    public Text timer;
    public GameObject[] CollectiveItems = new GameObject[5];
    public Button[] ColltiveItemText = new Button[5];
    public Image[] ImageRef = new Image[10];
    public Sprite LineSprite;
    public GameObject HintGO;

    public GameObject[] AllItems;
    public Sprite[] ItemSprites;

    int imageCounter;

    public float startTime = 60f; 
    private int CurrentlyDisabled;
    private float theTime;
    bool canShowHint = true;
    Animator PicAnim;
	
	void Start () 
    { 
        // Writes the scene name as a string under the key InitScript writes as an int;
        // NextMenuScript reads this string for retry and the Level10 check.
        PlayerPrefs.SetString("CurrentLevel", Application.loadedLevelName);
        print(PlayerPrefs.GetString("CurrentLevel"));

        CurrentlyDisabled = 0;
        imageCounter = 0;
        theTime = startTime;

        List<int> randomInts = new List<int>();

        if (AllItems.Length > 0)//checks if array has at least one value
        {
            // Redraws until each index is new, so AllItems needs at least as many entries as
            // CollectiveItems or this loop never exits.
            for (int i = 0; i < CollectiveItems.Length; i++)
            {
                int randomNum = 0;
                do
                {
                    // Integer Random.Range excludes the upper bound, so indices run from 0 to
                    // AllItems.Length - 1.
                    randomNum = Random.Range(0, AllItems.Length);//getting random ints from the array
                }
                while (randomInts.Contains(randomNum));

                randomInts.Add(randomNum);//adding the random ints gotten to a Lists of int
            }
            //all these are to put random itmes in the gameobject ARRAY

            for (int i = 0; i < CollectiveItems.Length; i++)//inc i
            {
                // Button i gets item i's name by position; ItemSelected later matches by name, not
                // index.
                CollectiveItems[i] = AllItems[randomInts[i]];//changing the collective items array to get data from teh randoms int
                Text ButtonText = ColltiveItemText[i].GetComponentInChildren<Text>();//get text inside a button
                ButtonText.text = CollectiveItems[i].gameObject.name;//change the button text

                print (CollectiveItems[i].gameObject.name);
            }

        }


	}
	
	void Update () 
	{
        theTime -= Time.deltaTime;
        // The cast truncates, so 3.7 seconds left shows as 3.
        timer.text =  ((int)theTime).ToString();

        if (theTime <= 0)
        {
            Application.LoadLevel("Retry");
        }
        // CheckWin also saves the unlock and NextLevel before the Next scene reads them.
        if (CheckWin())
        {
            Application.LoadLevel("Next");
        }


        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
	}

    /// <summary>
    /// The clicked object's name must equal a collectible's name and a sprite's name. Each find
    /// fills ImageRef[imageCounter] and advances it, so finds use the image slots in order.
    /// </summary>
    public void ItemSelected(GameObject button)
    {
        foreach (GameObject item in CollectiveItems)
        {
            if (item.gameObject.name == button.gameObject.name)
            {
                for(int j = 0; j < ItemSprites.Length; j++)
                {
                    if (ItemSprites[j].name == button.gameObject.name)
                    {
                        print("Now Show Image " +  ItemSprites[j].name);

                        for (int k = 0; k < ColltiveItemText.Length; k++)
                        {
                            // Clears whichever button label shows the found item's name, crossing
                            // it off the list.
                            Text ButtonText = ColltiveItemText[k].GetComponentInChildren<Text>();//get text inside a button
                            if (button.gameObject.name == ButtonText.text)
                                ButtonText.text = string.Empty;
                        }

                       PicAnim = ImageRef[imageCounter].GetComponent<Animator>();
                       PicAnim.SetBool("Zoom", true);

                       ImageRef[imageCounter].sprite = ItemSprites[j];
                       imageCounter++;
                       PicAnim.SetBool("Zoom", true);

                    }
                }
                // CheckWin counts collectibles inactive in the hierarchy, so a find only registers
                // when this object is the item itself or one of its parents.
                button.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Returns true once every collectible is inactive. Example: in scene Level3 the digits are
    /// "3", so Level4 is unlocked and NextLevel becomes "Level4". The scene name must contain
    /// digits for int.Parse to succeed.
    /// </summary>
    bool CheckWin()
    {
        bool hasWon = false;
        int inActive = 0;
        foreach (GameObject item in CollectiveItems)
        {
            if (!item.activeInHierarchy)
            {
                inActive++;
            }
        }

        if (inActive == CollectiveItems.Length)
        {
            print("now won");
            int currLevel;
            
			// Only the first run of digits in the scene name is used.
			string str = Regex.Match(Application.loadedLevelName, @"\d+").Value;
            currLevel = int.Parse(str);
            currLevel++;
            PlayerPrefs.SetInt("Level"  +  currLevel,1);//saves in playerprefs
            PlayerPrefs.SetString("NextLevel", "Level" + currLevel);//would play the next level
            print(PlayerPrefs.GetString("NextLevel"));
            hasWon = true;
        }
        return hasWon;
    }

    /// <summary>
    /// Gives one hint per scene. canShowHint is cleared after the first call, and also when no
    /// items remain, and nothing sets it back.
    /// </summary>
    public void ShowHint()
    {
        int active = 0;

        List<GameObject> itemsAvailable = new List<GameObject>(); //creates a list

        foreach (GameObject item in CollectiveItems)
        {
            if (item.activeInHierarchy)
            {
                active++;
                itemsAvailable.Add(item);
            }
        }
        if (active <= 0)
        {
            canShowHint = false;
        }
        else
        {
            if (canShowHint)
            {
                // Any still-active collectible can be chosen, with equal chance.
                GameObject item = itemsAvailable[Random.Range(0, itemsAvailable.Count)];
                print(item.gameObject.name);
                HintGO.SetActive(true);
                HintGO.transform.position = item.transform.position;
                // HideHint turns the marker off again after one second.
                Invoke("HideHint", 1.0f);
            }
            canShowHint = false;
        }
    }

    void HideHint()
    {
        HintGO.SetActive(false);
    }
}
