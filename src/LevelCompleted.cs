/*
 * Runs once when the level-complete scene opens: it adds the gems earned in the level to the
 * player's total, unlocks the next level and shows an interstitial ad. Both the level number and
 * the earned gems are read from PlayerPrefs. The buttons fade to the main menu, replay the same
 * level through Loading, or store the next level and load it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelCompleted : MonoBehaviour {

    private int levelCleared;

    public Text currentGems;
    // Use this for initialization
    void Start () {
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1;
        levelCleared = PlayerPrefs.GetInt("levelSelected");
        int earnedGems = PlayerPrefs.GetInt("levelGems");
        currentGems.text = "" + earnedGems;

        int playerGems = PlayerPrefs.GetInt("playerGems");
       
        PlayerPrefs.SetInt("playerGems",playerGems + earnedGems);
        PlayerPrefs.Save();
        // From here levelCleared holds the next level. For example, finishing level 3 clears
        // level4Locked and leaves 4 for nextMissionClicked.
        levelCleared++;
        PlayerPrefs.SetInt("level"+ levelCleared +"Locked", 0);
        PlayerPrefs.Save();

        FindObjectOfType<AdsInappManager>().GetComponent<AdsInappManager>().showInterstitialAd();
    }
    public void mainMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Initiate.Fade("MainMenu", Color.black, 3.0f);
    }

    public void replayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // levelSelected is left unchanged, so Loading reopens the same level.
        Initiate.Fade("Loading", Color.black, 3.0f);
    }
    public void moreAppsClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        FindObjectOfType<AdsInappManager>().GetComponent<AdsInappManager>().showMoreApps();
    }
    public void nextMissionClicked()
    {
        // This clamps the selection to 20, the highest level seeded with lock and price keys.
        if (levelCleared > 20)
        {
            levelCleared = 20;
        }
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        PlayerPrefs.SetInt("levelSelected", levelCleared);
        PlayerPrefs.Save();
        Initiate.Fade("Loading", Color.black, 3.0f);
    }
}
