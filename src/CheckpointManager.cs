/*
 * Ends the level when the object named Sphere enters this trigger after all gems are taken,
 * starting GameLogic's win coroutine from ScriptManager.
 */
using UnityEngine;

public class CheckpointManager : MonoBehaviour {

    #region Variables
    GameObject scriptManager;
    #endregion

    // Use this for initialization
    void Start () {
        scriptManager = GameObject.Find("ScriptManager");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Sphere")
        {
            // Counts must match exactly; with 8 of 10 gems the trigger does nothing.
            if (scriptManager.GetComponent<GameLogic>().gemsCollected == scriptManager.GetComponent<GameLogic>().gemsToCollect)
            {
                StartCoroutine(scriptManager.GetComponent<GameLogic>().WinGame());
            }
        }
    }
}
