/*
 * Keeps a map camera 50 units above the Player-tagged object, looking straight down and turning
 * with its yaw.
 */
using UnityEngine;

public class Map_Cam_Nav : MonoBehaviour
{
    public Transform player;

    void Start(){
    	player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void FixedUpdate()
    {
        if( player != null){
				 
		        transform.position = new Vector3 (player.position.x, player.position.y + 50, player.position.z); 
		        transform.rotation = Quaternion.Euler(90, player.eulerAngles.y, 0);
		}
    }
}
