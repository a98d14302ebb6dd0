/*
 * Rewards a completed video with 10 gems: it shows a congratulations popup, then adds 10 to the
 * saved "playerGems" pref.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void userCompletedChartboostVideo ()
	{
		GameObject.Find("PopupManager").GetComponent<PopUpManager>().DisplayPopUp();
		GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpHeadingText.text = "Congratulations";
		GameObject.Find("PopupManager").GetComponent<PopUpManager>().popUpMessageText.text = "You have earned 10 gems";

		// A missing key reads as 0, so a first reward leaves 10.
		int playerGems = PlayerPrefs.GetInt ("playerGems");
		PlayerPrefs.SetInt ("playerGems", playerGems + 10);
		PlayerPrefs.Save ();
	}

}
