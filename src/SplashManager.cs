using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(LoadScene());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator LoadScene()
    {
        // The splash stays for six seconds, then a three-second black fade opens LoadingMenu.
        yield return new WaitForSeconds(6);
        Initiate.Fade("LoadingMenu", Color.black, 3.0f);
    }

}
