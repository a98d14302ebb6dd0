/*
 * Drives the in-game gem counter and pause menu. Each frame it shows collected/total gems, for
 * example 4/12, and opens the pause menu on Escape while it is hidden. Pausing freezes time and
 * requests an interstitial ad; the other buttons play the click sound and restore time before
 * hiding the menu or fading to another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainGameUIManager : MonoBehaviour {

    #region Variables
    public GameObject pauseCanvas;
    public Text gemText;
    #endregion

    // Use this for initialization
    void Start () {
        // Music drops to 30% for play and returns to full only through mainMenuClicked.
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 0.3f;

    }
	
	// Update is called once per frame
	void Update () {
        gemText.text = string.Empty + GameObject.Find("ScriptManager").GetComponent<GameLogic>().gemsCollected + "/" + GameObject.Find("ScriptManager").GetComponent<GameLogic>().gemsToCollect;
        if(pauseCanvas.gameObject.activeInHierarchy == false)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                pauseClicked();
            }
        }
	}

    //buttons
    public void pauseClicked()
    {
        pauseCanvas.gameObject.SetActive(true);
        Time.timeScale = 0.0f;
        FindObjectOfType<AdsInappManager>().GetComponent<AdsInappManager>().showInterstitialAd();
    }

    public void resumeClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        pauseCanvas.gameObject.SetActive(false);
        Time.timeScale = 1.0f;
    }

    public void replayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        // timeScale carries across scene loads, so it is reset before leaving.
        Time.timeScale = 1.0f;
        Initiate.Fade("Loading", Color.black, 3);
    }

    public void mainMenuClicked()
    {
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1f;
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Time.timeScale = 1.0f;
        Initiate.Fade("MainMenu", Color.black, 3);
    }
}
