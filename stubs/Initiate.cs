// Stand-in for the fade scene transition, outside code that can't be had: the fade itself is
// drawing and is not rebuilt, so Fade only loads the named scene.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
    public static void Fade(string scene, Color col, float multiplier)
    {
        SceneManager.LoadScene(scene);
    }
}
