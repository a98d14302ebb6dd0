/*
 * Turns a gem into a pickup: when the object named Sphere touches it, it plays a sound, raises
 * GameLogic's collected count, records its own position for respawning and destroys itself.
 */
using UnityEngine;

public class GemLogic : MonoBehaviour {

    #region Variables
    #endregion

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Sphere")
        {
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().PlayGemSoundClip();
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().gemsCollected++;
            GameObject.Find("ScriptManager").GetComponent<GameLogic>().lastPlayerPosition = transform.position;
            Destroy(gameObject);
        }   
    }
}
