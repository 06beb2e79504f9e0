using UnityEngine;

public class Map_Cam_pos : MonoBehaviour {
	
	public GameObject plr;
	
	// Use this for initialization
	void Start () {
	plr = GameObject.Find("player");
	}
	
	// Update is called once per frame
	void Update () {
	// Keeps its own height and follows the player only on x and z.
	transform.position = new Vector3(plr.transform.position.x,transform.position.y,plr.transform.position.z);
	}
}
