using UnityEngine;

public class fly_system : MonoBehaviour {
	// The map sets smooth to 0 and speed mode to 1; LastMoveSmoot keeps the normal value.
	public float smooth = 0.5f;
	public float LastMoveSmoot;
	public GameObject Bullet;
	public Vector3 Way;

	void Start () {
		LastMoveSmoot = smooth;
		Way = transform.position;
	}

	// Each physics step covers smooth * deltaTime of the remaining way.
	void FixedUpdate () {
		transform.position = Vector3.Lerp (transform.position, Way, smooth * Time.deltaTime);
	}

	public void Fire_Select () {
		Instantiate (Bullet, transform.position, transform.rotation);
	}

	// The touch's offset from the screen centre is the way point's offset from the player, one
	// pixel a unit: screen x on x, screen y on z.
	public void Way_Point () {
		Vector2 touch = Input.GetTouch (0).position;
		Way = transform.position + new Vector3 (touch.x - Screen.width / 2, 0, touch.y - Screen.height / 2);
	}
}
