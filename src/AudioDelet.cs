using UnityEngine;

public class AudioDelet : MonoBehaviour {
	public float time;

	// The sound is removed time seconds after it is made. Start reads time, since it may be set
	// right after the sound is made.
	void Start () {
		Destroy (gameObject, time);
	}
}
