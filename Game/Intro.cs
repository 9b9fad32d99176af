/*
 * Plays the intro movie on phones, then loads the "Level" scene additively and destroys its own
 * object once loading finishes. Skipping by touch is allowed only after the intro has run once,
 * which is tracked by a PlayerPrefs flag.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour 
{
	public Material gameAtlasMaterial;
	
	private void Awake()
	{
	}
	
	private void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine(PlayVideos());
	}
	
	private IEnumerator PlayVideos()
	{
		bool allowSkip = PlayerPrefs.GetInt("intro.allowSkip", 0) == 1;

		FullScreenMovieControlMode mode = FullScreenMovieControlMode.Hidden;
		if (allowSkip) {
			mode = FullScreenMovieControlMode.CancelOnInput;
		}
		
		// On other platforms no movie plays, and loading starts after the end of the frame.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			Handheld.PlayFullScreenMovie("Combined-Intro.mp4", Color.black, mode);			
		}
		
		yield return new WaitForEndOfFrame();
		
		PlayerPrefs.SetInt("intro.allowSkip", 1);
		PlayerPrefs.Save();
		
		AsyncOperation async = Application.LoadLevelAdditiveAsync("Level");
		yield return async;
		Object.Destroy(this.gameObject);		
	}
}
