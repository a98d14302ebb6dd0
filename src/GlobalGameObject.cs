/*
 * Keeps a single object alive across scene loads and seeds the save data on first launch. Awake
 * destroys any later copy so only the first survives, and OnDestroy clears the static reference so
 * a new instance can take its place. Start writes the default PlayerPrefs once, guarded by a
 * marker key: 10 gems, level 1 unlocked and levels 2 to 20 locked, and prices of 40 for levels 1
 * to 10 and 80 for levels 11 to 20.
 */
using UnityEngine;

public class GlobalGameObject : MonoBehaviour
{
    private static GlobalGameObject instance = null;

    private void Awake()
    {
        // Because the duplicate is destroyed inside Awake, its Start never runs. Its OnDestroy
        // finds that instance is not itself, so the surviving reference is left alone.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    private void Start()
    {
        // Once the marker key exists, later launches skip this block and keep their progress.
        // Renaming the key makes every existing install reseed, which overwrites the gem count and
        // the unlock flags.
        if (!PlayerPrefs.HasKey("settingsDone212")) // change this value to settings update
        {
            // Only whether the key exists is checked; the stored value is never read here.
            PlayerPrefs.SetInt("settingsDone212", 2000);
            PlayerPrefs.SetInt("playerGems", 10);

            //this is for level locking
            PlayerPrefs.SetInt("level1Locked", 0);
            // A lock flag of 0 means unlocked and 1 means locked, which matches LevelCompleted
            // writing 0 to open the next level.
            PlayerPrefs.SetInt("level2Locked", 1);
            PlayerPrefs.SetInt("level3Locked", 1);
            PlayerPrefs.SetInt("level4Locked", 1);
            PlayerPrefs.SetInt("level5Locked", 1);
            PlayerPrefs.SetInt("level6Locked", 1);
            PlayerPrefs.SetInt("level7Locked", 1);
            PlayerPrefs.SetInt("level8Locked", 1);
            PlayerPrefs.SetInt("level9Locked", 1);
            PlayerPrefs.SetInt("level10Locked", 1);
            PlayerPrefs.SetInt("level11Locked", 1);
            PlayerPrefs.SetInt("level12Locked", 1);
            PlayerPrefs.SetInt("level13Locked", 1);
            PlayerPrefs.SetInt("level14Locked", 1);
            PlayerPrefs.SetInt("level15Locked", 1);
            PlayerPrefs.SetInt("level16Locked", 1);
            PlayerPrefs.SetInt("level17Locked", 1);
            PlayerPrefs.SetInt("level18Locked", 1);
            PlayerPrefs.SetInt("level19Locked", 1);
            PlayerPrefs.SetInt("level20Locked", 1);

            //level price
            PlayerPrefs.SetInt("level1Price", 40);
            PlayerPrefs.SetInt("level2Price", 40);
            PlayerPrefs.SetInt("level3Price", 40);
            PlayerPrefs.SetInt("level4Price", 40);
            PlayerPrefs.SetInt("level5Price", 40);
            PlayerPrefs.SetInt("level6Price", 40);
            PlayerPrefs.SetInt("level7Price", 40);
            PlayerPrefs.SetInt("level8Price", 40);
            PlayerPrefs.SetInt("level9Price", 40);
            PlayerPrefs.SetInt("level10Price", 40);
            PlayerPrefs.SetInt("level11Price", 80);
            PlayerPrefs.SetInt("level12Price", 80);
            PlayerPrefs.SetInt("level13Price", 80);
            PlayerPrefs.SetInt("level14Price", 80);
            PlayerPrefs.SetInt("level15Price", 80);
            PlayerPrefs.SetInt("level16Price", 80);
            PlayerPrefs.SetInt("level17Price", 80);
            PlayerPrefs.SetInt("level18Price", 80);
            PlayerPrefs.SetInt("level19Price", 80);
            PlayerPrefs.SetInt("level20Price", 80);
            // Writes the defaults to disk now instead of waiting for a normal quit.
            PlayerPrefs.Save();

        }

        DontDestroyOnLoad(gameObject);

    }
    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }
}
