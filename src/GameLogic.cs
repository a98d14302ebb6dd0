/*
 * Loads the level chosen in PlayerPrefs and keeps the gem counts shared with the gem, checkpoint
 * and UI scripts. Start activates the matching level, stores its gem total and places the ball at
 * its spawn point. Gem pickups update lastPlayerPosition, which the pop-up's yes button uses to
 * return the ball for five gems.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GameLogic : MonoBehaviour
{
    #region Variables
    public GameObject ball;
    int level;
    public GameObject levelsContainer;
    GameObject currentLevelGameObject;
    public float[] yAngles;
    [HideInInspector]
    public int gemsToCollect;
    [HideInInspector]
    public int gemsCollected;
    public AudioClip[] gemPickupSound;
    public AudioClip clickSound;
    public GameObject popUp;
    [HideInInspector]
    public Vector3 lastPlayerPosition = Vector3.zero;
    #endregion

    // Use this for initialization
    void Start()
    {
        // levelSelected must name an existing Level_ child, because the next loop reads
        // currentLevelGameObject.
        level = PlayerPrefs.GetInt("levelSelected");
        foreach (Transform child in levelsContainer.transform)
        {
            if (child.name == "Level_" + level)
            {
                child.gameObject.SetActive(true);
                currentLevelGameObject = child.gameObject;
            }
        }
        foreach (Transform child in currentLevelGameObject.transform)
        {
            if (child.name == "Gems")
            {
                gemsToCollect = child.childCount;
                PlayerPrefs.SetInt("levelGems", child.childCount);
                PlayerPrefs.Save();
            }

            if (child.name == "SpawnPoint")
            {
                ball.transform.localPosition = new Vector3(child.position.x, child.position.y, child.position.z);
                // yAngles is indexed from level 1, so level 3 takes yAngles[2] as the ball's
                // starting Y rotation.
                ball.transform.localEulerAngles = new Vector3(child.localEulerAngles.x, yAngles[level - 1], child.localEulerAngles.z);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayGemSoundClip()
    {
        // Plays a random pickup clip, then restores clickSound so later button presses sound as
        // before.
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = gemPickupSound[Random.Range(0, gemPickupSound.Length)];
        GameObject.Find("SoundManager").GetComponent<SoundManager>().playSound();
        GameObject.Find("SoundManager").GetComponent<SoundManager>().soundToPlay = clickSound;
    }


    public IEnumerator WinGame()
    {
        // WaitForSeconds uses scaled time, so this delay stalls while timeScale is zero.
        yield return new WaitForSeconds(2);
        Initiate.Fade("LevelCompleted", Color.black, 3);
    }

    public IEnumerator LoseGame()
    {
        yield return new WaitForSeconds(2);
        Initiate.Fade("LevelFailed", Color.black, 3);
    }

    //buttons
    public void PopUpYesPressed()
    {
        popUp.gameObject.SetActive(false);
        int totalGems = PlayerPrefs.GetInt("playerGems");
        PlayerPrefs.SetInt("playerGems", totalGems - 5);
        PlayerPrefs.Save();
        // Stays at Vector3.zero if no gem has been taken yet.
        ball.transform.position = lastPlayerPosition;
    }
    public void PopUpNoPressed()
    {
        StartCoroutine(LoseGame());
    }
}
