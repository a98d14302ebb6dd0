/*
 * Waits two seconds, then loads MainGame in the background and switches to it once loading is
 * complete.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
    AsyncOperation GoTonextScene;
    // Use this for initialization
    void Start () {
        StartCoroutine(LoadingNextScene());
    }
    IEnumerator LoadingNextScene()
    {
        yield return new WaitForSeconds(2.0f);
        GoTonextScene = SceneManager.LoadSceneAsync("MainGame");

        GoTonextScene.allowSceneActivation = false;
        while (!GoTonextScene.isDone)
        {
            // While activation is disabled, Unity halts loading at 0.9 progress, so that value
            // marks a fully loaded scene; activation is allowed one second later.
            if (GoTonextScene.progress == 0.9f)
            {
                yield return new WaitForSeconds(1);
                GoTonextScene.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
