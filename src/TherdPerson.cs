using UnityEngine;

public class TherdPerson : MonoBehaviour {
	// Set while the map is shown; the camera then stops following.
	public static bool noneActive;

	public Transform player;
	public Vector3 offset = new Vector3 (0, 10, -20);

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	// Follows the player at a fixed offset behind and above it.
	void LateUpdate () {
		if (!noneActive)
			transform.position = player.position + offset;
	}
}
