/*
 * Waits for the Player-tagged object to come within 120 units, then turns this object into a
 * physics body with a single push and spin.
 */
using UnityEngine;
public class Force_Object : MonoBehaviour {
	public Transform player;

	bool Physic_Active;
	bool Activate;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		InvokeRepeating ("SeTDistance", 1.0f, 1.0f);
	}
	
	void FixedUpdate () {
		
	}
	
	void SeTDistance()
	{
		if (player != null) {
			
			float Distance = Vector3.Distance (player.position, transform.position);
			
			if (Distance < 120.0f && Physic_Active == false) {
				gameObject.AddComponent<Rigidbody> ();
				rigidbody.isKinematic = false;
				rigidbody.AddForce (100.0f, 100.0f, 100.0f);
				rigidbody.AddTorque (100.0f , 100.0f ,100.0f);
				
				Physic_Active = true;
				
				// Removing this component stops the repeating check, so the Rigidbody is added
				// only once.
				Destroy (this.transform.GetComponent<Force_Object> ());
			}
		}
	}
}
