/*
 * Drives a two-panel main menu: a main panel and a level-select grid of 20 buttons, shown three at
 * a time across seven pages. Each level's lock state and price, and the gem balance, live in
 * PlayerPrefs under "level{n}Locked", "level{n}Price" and "playerGems". Update rereads the balance
 * every frame, and SetUpLevels and LevelSelected read or write the level keys. PlayPressed
 * switches panels and calls SetUpLevels to paint padlocks and labels. The arrow handlers move the
 * page counter and call ActivateLevels, while Update shows or hides the arrows from the same
 * counter.
 */
using UnityEngine;
using UnityEngine.UI;



public class MainMenuUIManager : MonoBehaviour
{
	public GameObject mainMenu;
	public GameObject selectLevel;
	/// <summary>
	/// Padlock objects indexed by level number minus one; SetUpLevels reads indices 0 to 19, so at
	/// least 20 entries are needed.
	/// </summary>
	public GameObject[] locks;
	/// <summary>
	/// Refreshed from the "playerGems" pref on every Update, so LevelSelected compares prices
	/// against the count read in the latest frame rather than reading the pref itself.
	/// </summary>
	int playerGems;
	public AudioClip bucksSpentAudio;
	public AudioClip clickSound;
	/// <summary>
	/// Level-select page, 0 to 6; page k shows buttons 3k to 3k+2, and page 6 only 18 and 19. It
	/// starts at 0 and is never clamped here; the range holds only because Update hides whichever
	/// arrow would leave it.
	/// </summary>
	int counter;
	public GameObject forwardArrow;
	public GameObject previousArrow;
	/// <summary>
	/// The 20 level buttons in level order; ActivateLevels and SetUpLevels both index 0 to 19.
	/// </summary>
	public GameObject[] levelGameObjects;

	public Text currentGems;

	GameObject adsInAppManager;

	// Use this for initialization
	void Start ()
	{
		// The menu opens on the main panel with the cross-promotion icon shown; PlayPressed hides
		// the icon and the Escape path back from level select shows it again.
		mainMenu.gameObject.SetActive(true);
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reread every frame so that gems added elsewhere appear without any refresh call; a
		// missing key reads as 0.
		playerGems = PlayerPrefs.GetInt("playerGems");
		currentGems.text = string.Empty + playerGems;

		// Arrow states follow counter: at 0 only forward shows, at 1 to 5 both show, and at 6 only
		// previous shows. A counter outside 0 to 6 leaves the arrows as they were.
		if(counter == 0)
		{
			forwardArrow.gameObject.SetActive(true);
			previousArrow.gameObject.SetActive(false);
		}

		if(counter > 0 && counter < 6)
		{
			forwardArrow.gameObject.SetActive(true);
			previousArrow.gameObject.SetActive(true);
		}

		if(counter == 6)
		{
			forwardArrow.gameObject.SetActive(false);
			previousArrow.gameObject.SetActive(true);
		}


		// This check must stay before the level-select one. The second block reactivates the main
		// panel, so in the other order a single Escape from level select would also open the quit
		// popup in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape) && mainMenu.activeInHierarchy)
		{
			FindObjectOfType<PopUpManager>().displayApplicationQuitPopup();
			FindObjectOfType<AdsInappManager>().GetComponent<AdsInappManager>().showInterstitialAd();
		}
		// Escape from level select returns to the main panel, restores the icon that PlayPressed
		// hid, and requests an interstitial just as the main-panel Escape does.
		if(Input.GetKeyDown(KeyCode.Escape) && selectLevel.activeInHierarchy)
		{
			selectLevel.gameObject.SetActive(false);
			mainMenu.gameObject.SetActive(true);
			GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().showCPIcon();
			FindObjectOfType<AdsInappManager>().GetComponent<AdsInappManager>().showInterstitialAd();
		}

	}


	/// <summary>
	/// The grid is repainted each time the panel opens, so locks bought or prices changed since the
	/// last visit are shown. Page visibility is left to ActivateLevels and is not reset here.
	/// </summary>
	public void PlayPressed ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		GameObject.Find("CrossPromotion").GetComponent<CrossPromotion>().hideCPIcon();
		mainMenu.gameObject.SetActive (false);
		selectLevel.gameObject.SetActive (true);
		SetUpLevels ();
	}

	/// <summary>
	/// Plays the click sound first, then hands off to the ads manager; RateUsPressed follows the
	/// same pattern.
	/// </summary>
	public void MoreGamesPressed ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		FindObjectOfType<AdsInappManager> ().GetComponent<AdsInappManager>().showMoreApps();

	}

	public void AppOfTheDayPressed ()
	{
		
	}

	public void RateUsPressed ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		FindObjectOfType<AdsInappManager> ().GetComponent<AdsInappManager>().showRateUs();

	}



	//This function toggles the padlock on the buttons depending on if your currently unlocked the specific level or not.
	public void SetUpLevels ()
	{
		//This sets up the locks visible or not on the level select
		for(int count = 0; count< 20; count++)
		{
			//If level is unlocked, show corresponding green padlock - change status of levelPrefs variable
			if(PlayerPrefs.GetInt("level" + (count+1) + "Locked") == 0)
			{
				// A stored 0, which is also what a missing key reads as, counts as unlocked, so
				// levels with no saved state start open. Values other than 0 and 1 match neither
				// branch and leave the padlock as it was.
				locks[count].gameObject.SetActive(false);

				//Find correct cost to unlock text component and set it to reflect the correct amount
				foreach(Transform child in locks[count].transform)
				{
					// Only direct children of the padlock are searched, by exact name. The price
					// text is updated even when the padlock is hidden.
					if(child.name == "levelCost")
					{
						child.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("level" + (count+1) + "Price");
					}
				}

			}

			//If level is locked, show corresponding grey padlock
			else if(PlayerPrefs.GetInt("level"+ (count+1) + "Locked") == 1)
			{

				// Locked levels show their padlock with the price taken from "level{n}Price"; for
				// example, count 4 reads "level5Price".
				locks[count].gameObject.SetActive(true);
				//Find correct cost to unlock text component and set it to reflect the correct amount
				foreach(Transform child in locks[count].transform)
				{
					if(child.name == "levelCost")
					{
						child.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("level" + (count+1) + "Price");
					}

				}
			}

			//Setting up the prefab text for the buttons and styling etc.
			levelGameObjects[count].GetComponentInChildren<Text>().text = count < 9 ?  "0" + (count+1): (count+1).ToString();
			// The label set just above is padded to two digits: count 0 gives "01", count 8 gives
			// "09", count 9 gives "10". These bounds let best-fit text scale between 10 and 128.
			levelGameObjects[count].GetComponentInChildren<Text>().resizeTextMinSize = 10;
			levelGameObjects[count].GetComponentInChildren<Text>().resizeTextMaxSize = 128;


		}

	}

	/// <summary>
	/// num is the 1-based level number, matching the "level{num}..." keys and locks[num - 1]. The
	/// three checks are separate ifs: an unlocked level loads, a locked level that costs too much
	/// shows a popup, and an affordable locked level is bought. Because the load check runs first,
	/// a purchase unlocks the level but does not start it in the same call; a second tap loads it.
	/// An interstitial is requested on every path.
	/// </summary>
	public void LevelSelected (int num)
	{


		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		//If level is unlocked - load the level
		if(PlayerPrefs.GetInt("level" +  num + "Locked") == 0)
		{
			// The chosen level is written and saved, then a 3-second fade to black leads to the
			// "Loading" scene.
			PlayerPrefs.SetInt ("levelSelected", num);
			PlayerPrefs.Save ();
			Initiate.Fade("Loading", Color.black, 3f);
		}

		//If level is locked and player money count is less than the level price
		if(PlayerPrefs.GetInt("level" + num + "Locked") == 1 && PlayerPrefs.GetInt("level" + num + "Price") > playerGems)
		{
			// Example: with 5 gems and a price of 10 the call lands here, and nothing is changed
			// in PlayerPrefs.
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Sorry";
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "You do not have enough gems to unlock this level";
		}

		//If level is locked and requirements are met
		if(PlayerPrefs.GetInt("level" + num + "Locked") == 1 && PlayerPrefs.GetInt("level" + num + "Price") <= playerGems)
		{
			// Uses the gem count cached by the last Update. Example: 25 gems and a price of 10
			// leave 15, which is written back to "playerGems" before the lock flag is cleared.
			playerGems-= PlayerPrefs.GetInt("level" + num + "Price");

			PlayerPrefs.SetInt("playerGems", playerGems);
			PlayerPrefs.Save();


			// Clearing the flag to 0 makes later SetUpLevels passes and the next LevelSelected
			// call treat the level as unlocked.
			PlayerPrefs.SetInt("level" + num + "Locked", 0);
			PlayerPrefs.Save();

			//Toggle the padlock to green
			locks[num-1].gameObject.SetActive(false);


			//Play buck spending audio and return to click sound for menu
			GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = bucksSpentAudio;
			// playSound copies soundToPlay into the AudioSource only when it is called. Resetting
			// the field right after leaves the spend clip playing, while the next menu click plays
			// the click sound again.
			GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
			GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
		}
		FindObjectOfType<AdsInappManager> ().GetComponent<AdsInappManager>().showInterstitialAd();
	}
		
	public void ForwardArrowPressed ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// There is no bound check here; going past 6 is prevented only by Update hiding the
		// forward arrow at page 6.
		counter++;
		ActivateLevels ();
	}

	public void PreviousArrowPressed ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		// Likewise unbounded; Update hides the previous arrow at page 0 to keep the counter from
		// going negative.
		counter--;
		ActivateLevels ();
	}

	//This function shows which horizontal rows of levels are available to display to the user
	public void ActivateLevels ()
	{
		// Each branch sets all 20 buttons, so the page shown before is hidden whichever page it
		// was. A counter outside 0 to 6 matches no branch and changes nothing.
		if(counter == 0)
		{
			levelGameObjects [0].gameObject.SetActive(true);
			levelGameObjects [1].gameObject.SetActive(true);
			levelGameObjects [2].gameObject.SetActive(true);
			levelGameObjects [3].gameObject.SetActive(false);
			levelGameObjects [4].gameObject.SetActive(false);
			levelGameObjects [5].gameObject.SetActive(false);
			levelGameObjects [6].gameObject.SetActive(false);
			levelGameObjects [7].gameObject.SetActive(false);
			levelGameObjects [8].gameObject.SetActive(false);
			levelGameObjects [9].gameObject.SetActive(false);
			levelGameObjects [10].gameObject.SetActive(false);
			levelGameObjects [11].gameObject.SetActive(false);
			levelGameObjects [12].gameObject.SetActive(false);
			levelGameObjects [13].gameObject.SetActive(false);
			levelGameObjects [14].gameObject.SetActive(false);
			levelGameObjects [15].gameObject.SetActive(false);
			levelGameObjects [16].gameObject.SetActive(false);
			levelGameObjects [17].gameObject.SetActive(false);
			levelGameObjects [18].gameObject.SetActive(false);
			levelGameObjects [19].gameObject.SetActive(false);

		}

		if(counter == 1)
		{
			levelGameObjects [0].gameObject.SetActive(false);
			levelGameObjects [1].gameObject.SetActive(false);
			levelGameObjects [2].gameObject.SetActive(false);
			levelGameObjects [3].gameObject.SetActive(true);
			levelGameObjects [4].gameObject.SetActive(true);
			levelGameObjects [5].gameObject.SetActive(true);
			levelGameObjects [6].gameObject.SetActive(false);
			levelGameObjects [7].gameObject.SetActive(false);
			levelGameObjects [8].gameObject.SetActive(false);
			levelGameObjects [9].gameObject.SetActive(false);
			levelGameObjects [10].gameObject.SetActive(false);
			levelGameObjects [11].gameObject.SetActive(false);
			levelGameObjects [12].gameObject.SetActive(false);
			levelGameObjects [13].gameObject.SetActive(false);
			levelGameObjects [14].gameObject.SetActive(false);
			levelGameObjects [15].gameObject.SetActive(false);
			levelGameObjects [16].gameObject.SetActive(false);
			levelGameObjects [17].gameObject.SetActive(false);
			levelGameObjects [18].gameObject.SetActive(false);
			levelGameObjects [19].gameObject.SetActive(false);
		}

		if(counter == 2)
		{
			levelGameObjects [0].gameObject.SetActive(false);
			levelGameObjects [1].gameObject.SetActive(false);
			levelGameObjects [2].gameObject.SetActive(false);
			levelGameObjects [3].gameObject.SetActive(false);
			levelGameObjects [4].gameObject.SetActive(false);
			levelGameObjects [5].gameObject.SetActive(false);
			levelGameObjects [6].gameObject.SetActive(true);
			levelGameObjects [7].gameObject.SetActive(true);
			levelGameObjects [8].gameObject.SetActive(true);
			levelGameObjects [9].gameObject.SetActive(false);
			levelGameObjects [10].gameObject.SetActive(false);
			levelGameObjects [11].gameObject.SetActive(false);
			levelGameObjects [12].gameObject.SetActive(false);
			levelGameObjects [13].gameObject.SetActive(false);
			levelGameObjects [14].gameObject.SetActive(false);
			levelGameObjects [15].gameObject.SetActive(false);
			levelGameObjects [16].gameObject.SetActive(false);
			levelGameObjects [17].gameObject.SetActive(false);
			levelGameObjects [18].gameObject.SetActive(false);
			levelGameObjects [19].gameObject.SetActive(false);
		}

		if(counter == 3)
		{
			levelGameObjects [0].gameObject.SetActive(false);
			levelGameObjects [1].gameObject.SetActive(false);
			levelGameObjects [2].gameObject.SetActive(false);
			levelGameObjects [3].gameObject.SetActive(false);
			levelGameObjects [4].gameObject.SetActive(false);
			levelGameObjects [5].gameObject.SetActive(false);
			levelGameObjects [6].gameObject.SetActive(false);
			levelGameObjects [7].gameObject.SetActive(false);
			levelGameObjects [8].gameObject.SetActive(false);
			levelGameObjects [9].gameObject.SetActive(true);
			levelGameObjects [10].gameObject.SetActive(true);
			levelGameObjects [11].gameObject.SetActive(true);
			levelGameObjects [12].gameObject.SetActive(false);
			levelGameObjects [13].gameObject.SetActive(false);
			levelGameObjects [14].gameObject.SetActive(false);
			levelGameObjects [15].gameObject.SetActive(false);
			levelGameObjects [16].gameObject.SetActive(false);
			levelGameObjects [17].gameObject.SetActive(false);
			levelGameObjects [18].gameObject.SetActive(false);
			levelGameObjects [19].gameObject.SetActive(false);
		}

		if(counter == 4)
		{
			levelGameObjects [0].gameObject.SetActive(false);
			levelGameObjects [1].gameObject.SetActive(false);
			levelGameObjects [2].gameObject.SetActive(false);
			levelGameObjects [3].gameObject.SetActive(false);
			levelGameObjects [4].gameObject.SetActive(false);
			levelGameObjects [5].gameObject.SetActive(false);
			levelGameObjects [6].gameObject.SetActive(false);
			levelGameObjects [7].gameObject.SetActive(false);
			levelGameObjects [8].gameObject.SetActive(false);
			levelGameObjects [9].gameObject.SetActive(false);
			levelGameObjects [10].gameObject.SetActive(false);
			levelGameObjects [11].gameObject.SetActive(false);
			levelGameObjects [12].gameObject.SetActive(true);
			levelGameObjects [13].gameObject.SetActive(true);
			levelGameObjects [14].gameObject.SetActive(true);
			levelGameObjects [15].gameObject.SetActive(false);
			levelGameObjects [16].gameObject.SetActive(false);
			levelGameObjects [17].gameObject.SetActive(false);
			levelGameObjects [18].gameObject.SetActive(false);
			levelGameObjects [19].gameObject.SetActive(false);
		}
		if(counter == 5)
		{
			levelGameObjects [0].gameObject.SetActive(false);
			levelGameObjects [1].gameObject.SetActive(false);
			levelGameObjects [2].gameObject.SetActive(false);
			levelGameObjects [3].gameObject.SetActive(false);
			levelGameObjects [4].gameObject.SetActive(false);
			levelGameObjects [5].gameObject.SetActive(false);
			levelGameObjects [6].gameObject.SetActive(false);
			levelGameObjects [7].gameObject.SetActive(false);
			levelGameObjects [8].gameObject.SetActive(false);
			levelGameObjects [9].gameObject.SetActive(false);
			levelGameObjects [10].gameObject.SetActive(false);
			levelGameObjects [11].gameObject.SetActive(false);
			levelGameObjects [12].gameObject.SetActive(false);
			levelGameObjects [13].gameObject.SetActive(false);
			levelGameObjects [14].gameObject.SetActive(false);
			levelGameObjects [15].gameObject.SetActive(true);
			levelGameObjects [16].gameObject.SetActive(true);
			levelGameObjects [17].gameObject.SetActive(true);
			levelGameObjects [18].gameObject.SetActive(false);
			levelGameObjects [19].gameObject.SetActive(false);
		}

		// The last page holds only buttons 18 and 19, since the grid has 20 levels.
		if(counter == 6)
		{
			levelGameObjects [0].gameObject.SetActive(false);
			levelGameObjects [1].gameObject.SetActive(false);
			levelGameObjects [2].gameObject.SetActive(false);
			levelGameObjects [3].gameObject.SetActive(false);
			levelGameObjects [4].gameObject.SetActive(false);
			levelGameObjects [5].gameObject.SetActive(false);
			levelGameObjects [6].gameObject.SetActive(false);
			levelGameObjects [7].gameObject.SetActive(false);
			levelGameObjects [8].gameObject.SetActive(false);
			levelGameObjects [9].gameObject.SetActive(false);
			levelGameObjects [10].gameObject.SetActive(false);
			levelGameObjects [11].gameObject.SetActive(false);
			levelGameObjects [12].gameObject.SetActive(false);
			levelGameObjects [13].gameObject.SetActive(false);
			levelGameObjects [14].gameObject.SetActive(false);
			levelGameObjects [15].gameObject.SetActive(false);
			levelGameObjects [16].gameObject.SetActive(false);
			levelGameObjects [17].gameObject.SetActive(false);
			levelGameObjects [18].gameObject.SetActive(true);
			levelGameObjects [19].gameObject.SetActive(true);
		}
	}


	/// <summary>
	/// Nothing here adds gems; this only starts a rewarded video when one is ready, or shows a
	/// popup saying none is available.
	/// </summary>
	public void _freeBucksClicked ()
	{
		GameObject.Find ("SoundManager").GetComponent<SoundManager> ().playSound ();
		if(FindObjectOfType<AdsInappManager> ().GetComponent<AdsInappManager>().isRewardedVideoAvailable())
		{
			FindObjectOfType<AdsInappManager> ().GetComponent<AdsInappManager>().showRewardedVideo();
		}
		else
		{
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Sorry!";
			GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "No Promotion Available. Please try again later!";
		}
	}

	/// <summary>
	/// Same action as the free-gems button.
	/// </summary>
	public void ok ()
	{
		_freeBucksClicked();
	}

	public void PrivacyClick ()
	{
		FindObjectOfType<AdsInappManager> ().GetComponent<AdsInappManager>().ShowPrivacyPolicy();
	}
}
