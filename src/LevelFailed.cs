/*
 * Restores the music to full volume and shows an interstitial ad when the failure scene opens,
 * then handles the buttons, each of which first plays a click sound. Replay goes through Loading
 * with levelSelected unchanged, so the same level reloads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelFailed : MonoBehaviour {


    // Use this for initialization
    void Start () {
        GameObject.Find("MusicManager").GetComponent<AudioSource>().volume = 1;
        FindObjectOfType<AdsInappManager>().GetComponent<AdsInappManager>().showInterstitialAd();
    }
    public void mainMenuClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Initiate.Fade("MainMenu", Color.black, 3.0f);
    }
    public void moreAppsClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        FindObjectOfType<AdsInappManager>().GetComponent<AdsInappManager>().showMoreApps();
    }

    public void replayClicked()
    {
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        Initiate.Fade("Loading", Color.black, 3.0f);
    }
}
