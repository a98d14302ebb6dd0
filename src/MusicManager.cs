using UnityEngine;

/// <summary>
/// Keeps one music player alive across scene loads and cycles through songs whenever the current
/// one finishes.
/// </summary>
public class MusicManager : MonoBehaviour {
	public AudioClip[] songs;
	public int currentSong;

	private static MusicManager instance = null;

	void Awake() {
		// A copy arriving with a later scene removes itself at once, so the first instance and its
		// playing track carry on.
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
			if (!GetComponent<AudioSource> ().isPlaying && GetComponent<AudioSource> ().enabled) {
				// A song that has ended gives way to the next; the first pass, with no clip yet,
				// starts songs [currentSong]. Wraps past the last song, and an index set out of
				// range from outside; throws when songs is empty.
				if (GetComponent<AudioSource> ().clip != null) {
					currentSong++;
				}
				currentSong %= songs.Length;
				GetComponent<AudioSource> ().clip = songs [currentSong];
				GetComponent<AudioSource> ().Play ();
			}
		
	}
	void OnDestroy() {
		// This will be called once by each instance created; the singleton
		// removes itself when it is destroyed.
		if (instance == this) {
			instance = null;
		}
	}

	public void pauseMusic()
	{
		// Disabling the source stops playback, so Update will not restart a track until
		// resumeMusic enables it again.
		gameObject.GetComponent<AudioSource> ().enabled = false;
	}

	public void resumeMusic()
	{
		gameObject.GetComponent<AudioSource> ().enabled = true;
	}

	public void changeMusic()
	{
		GetComponent<AudioSource> ().Stop ();
		if (currentSong < songs.Length - 1) {
			currentSong++;
		} else 
		{
			currentSong = 0;
		}
		GetComponent<AudioSource> ().clip = songs [currentSong];
		GetComponent<AudioSource> ().Play ();
	}
}
