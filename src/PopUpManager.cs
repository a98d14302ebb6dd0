/*
 * Keeps one shared popup canvas alive across scenes and switches it between two layouts. Awake
 * keeps the first instance and destroys later copies. DisplayPopUp shows only the OK button and
 * leaves the heading and message untouched, so callers must set them first.
 * displayApplicationQuitPopup shows yes and no buttons with its own text. OKPressed hides the
 * canvas and quitGame ends the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour
{
    public Image okButton;
    public GameObject popUpCanvas;
    public Text popUpHeadingText;
    public Text popUpMessageText;

    //Application quit popup
    public Image appQuitYesButton;
    public Image appQuitNoButton;

    private static PopUpManager instance = null;

    void Awake()
    {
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

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(popUpCanvas);
        DontDestroyOnLoad(popUpHeadingText);
        DontDestroyOnLoad(popUpMessageText);
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    public void DisplayPopUp()
    {
        // Each display method sets all three buttons, because the shared canvas may still show the
        // other layout's buttons.
        appQuitNoButton.gameObject.SetActive(false);
        appQuitYesButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(true);
        popUpCanvas.gameObject.SetActive(true);
    }

    public void OKPressed()
    {
        popUpCanvas.gameObject.SetActive(false);
    }

    public void displayApplicationQuitPopup()
    {
        appQuitNoButton.gameObject.SetActive(true);
        appQuitYesButton.gameObject.SetActive(true);
        okButton.gameObject.SetActive(false);
        popUpHeadingText.text = "Alert";
        popUpMessageText.text = "Are you sure you want to quit this game?";
        popUpCanvas.gameObject.SetActive(true);
    }
    // Quit Application
    public void quitGame()
    {
        Debug.Log("quit");
        Application.Quit();
    }

}
