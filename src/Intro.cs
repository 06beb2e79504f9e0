/*
 * Plays the intro video fullscreen in Awake, then keeps the screen from sleeping and starts
 * loading the Menu scene in the background.
 */
using UnityEngine;
public class Intro : MonoBehaviour {
	bool StartAtOnce;
	AsyncOperation async;
	// Use this for initialization
	void Awake () {
		Handheld.PlayFullScreenMovie("video.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFit);
	}
	void Start (){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		EndVideo();
	}
	
	void EndVideo()
	{
		Application.LoadLevelAsync("Menu");
	}
}
