using UnityEngine;

/// <summary>
/// Single persistent player for one-shot UI sounds; callers choose the clip through soundToPlay.
/// </summary>
public class SoundManager : MonoBehaviour {
	public AudioClip soundToPlay;

	void Awake() {
		if (instance) {
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			instance = this;
		}
	}


	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	void OnDestroy() {
		// This will be called once by each instance created; the singleton
		// removes itself when it is destroyed.
		if (instance == this) {
			instance = null;
		}
	}
	public void playSound ()
	{
		GetComponent<AudioSource> ().clip = soundToPlay;
		// Replacing the clip cuts off any sound still playing, since one AudioSource serves every
		// sound.
		GetComponent<AudioSource> ().Play ();
	}

	private static SoundManager instance = null;
}
