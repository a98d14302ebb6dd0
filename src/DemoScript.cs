using UnityEngine;

/// <summary>
/// Transition loader sample.
/// </summary>
public class DemoScript : MonoBehaviour
{
    /// <summary>
    /// Scene to load.
    /// </summary>
    public string scene;
    /// <summary>
    /// Color to load to.
    /// </summary>
    public Color loadToColor = Color.white;
    /// <summary>
    /// OnGUI is called for rendering and handling GUI events.
    /// </summary>
    void OnGUI()
    {
        // Fades to loadToColor over half a second while the named scene loads.
        if(GUI.Button(new Rect(0,0,100,30),"Start"))Initiate.Fade(scene,loadToColor,.5f);
    }
}
