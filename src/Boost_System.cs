/*
 * Runs a player's ability keys and a map view in Unity: Update reads the keys for the map (M, Q),
 * bomb (B), hide (G), siren (N) and speed (L) and calls the matching method, while FixedUpdate
 * drains health during speed mode and fades or ends the timed boost. The nested serializable
 * classes hold each ability's inspector settings and runtime flags. Start must run first, because
 * it looks up the cameras, the player's fly_system, the Interface component and the tagged mesh by
 * name or tag. The bomb hands its targets to EachErBoom, which destroys them one per 0.1 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Boost_System : MonoBehaviour {

	[HideInInspector]
	public Interface Interface;
	public fly_system FlySys;
	/// <summary>
	/// Index of the next object EachErBoom handles; reset to 0 each time a new bomb sequence
	/// starts.
	/// </summary>
	private int i;
    [System.Serializable]
	public class Boomb_System{
		public GameObject Audio;

		public int Radius;
		public GameObject Boom;
		public GameObject Pos_Boom; 
		public string Mask;
		public List<GameObject> Object_For_Boom = new List<GameObject>();
	}
	public Boomb_System Boomb_system = new Boomb_System();
    [System.Serializable]
    public class Hide_System{
        public GameObject Audio;

        public int Radius;
        public GameObject Hide;
        public string Mask;
    }
    public Hide_System Hide_system = new Hide_System();
    [System.Serializable]
    public class Shit_System{
        public GameObject Audio;

        public GameObject shit_mesh;
        public Material shit;
        /// <summary>
        /// Set in the inspector, then replaced by Shit_Activate with an absolute Time.time deadline
        /// that FixedUpdate compares against.
        /// </summary>
        public float Shit_time;
        public bool shits;
    }
    public Shit_System Shit_system = new Shit_System();
    [System.Serializable]
    public class Speed_System{
        public GameObject Audio;

        public GameObject Blue_object;
        public GameObject Red_object;
        public float Speed_time;
        public bool SpeedSavePos;
    }
    public Speed_System Speed_system = new Speed_System();
    [System.Serializable]
    public class Map_System{
        public GameObject GUIS;
        public GameObject Audio;
        public GameObject Camera_Game;
        public GameObject Camera_Map;
        /// <summary>
        /// True while the map camera is shown; Map_Camera reads it to choose between opening and
        /// closing.
        /// </summary>
        public bool Camera_Now_active;
        public Material World_Mat;
        public bool Map_Select;
    }
    public Map_System Map_system = new Map_System();
    [System.Serializable]
    public class MapFull_System{
        public bool FullMap_pos;
        /// <summary>
        /// Deadline in real time, so it still passes while map mode holds Time.timeScale at 0.
        /// </summary>
        public float timer;
    }
    public MapFull_System MapFull_system = new MapFull_System();

void Start ()
    {
        Shit_system.shit_mesh = GameObject.FindGameObjectWithTag("Shit");

        Map_system.Camera_Game = GameObject.Find("Main Camera");
        Map_system.Camera_Map = GameObject.Find("MapCamera");
		FlySys = GameObject.Find ("player").GetComponent<fly_system> ();
        Interface = GameObject.Find("GUI").GetComponent<Interface>();

        Set_Standart_Color();

        Map_system.GUIS = GameObject.Find("MapFull_ico");
	}

	void Update () {
        // Q only works while map mode is open, and only sets a flag on Interface.
        if (Map_system.Map_Select == true && Input.GetKeyDown(KeyCode.Q))
            Interface.MapFull = true;
        // When the wide view's five seconds run out, the same toggle returns the camera to the
        // player.
        if(MapFull_system.FullMap_pos == true && Time.realtimeSinceStartup > MapFull_system.timer)
            MapFull_system.FullMap_pos = MapFull_Camera(MapFull_system.FullMap_pos,Map_system.Camera_Map);

        // Режим карты
		if(Input.GetKeyDown(KeyCode.M))
        {
            // Map_Camera sets esc_menu_active to true while the map is open, so this branch cannot
            // reopen it; only the else-if branch below can close it.
            if(Interface.esc_menu_active == false && Map_system.Map_Select == false)
            {
                Map_Camera(Map_system.Audio,Map_system.Camera_Game,Map_system.Camera_Map);
                Map_system.Map_Select = true;
                // Freezes scaled time; FixedUpdate and the bomb's InvokeRepeating stop until the
                // map closes.
                Time.timeScale = 0;
            }
            else if(Map_system.Map_Select == true)
            {
                Map_Camera(Map_system.Audio,Map_system.Camera_Game,Map_system.Camera_Map);
                Map_system.Map_Select = false;
                Time.timeScale = 1;
            }

		}
		
        
        // Взрыв
		if(Input.GetKeyDown(KeyCode.B))
        {
			Boomb_Activate(Boomb_system.Audio,Boomb_system.Radius,Boomb_system.Mask);
		}

        // Скрытность
		if(Input.GetKeyDown(KeyCode.G))
        {
            Hide_Activate(Hide_system.Audio, Hide_system.Radius, Hide_system.Hide, Hide_system.Mask);
		}
        
        // Сирена
		if(Input.GetKeyDown(KeyCode.N))
        {
            Shit_system.shit_mesh.GetComponent<AudioSource>().Play();
            Shit_Activate(Shit_system.Audio,Shit_system.Shit_time);
        }

        // Сфера скорости
        if(Input.GetKeyDown(KeyCode.L))
        {
            // Start_Speed_Save and Stop_Speed_Save set the flag themselves too, so these
            // assignments repeat what those methods already do.
            if(Speed_system.SpeedSavePos == false)
            {
                Start_Speed_Save(Speed_system.Audio, Speed_system.Speed_time);
                Speed_system.SpeedSavePos = true;
            }
            else
            {
                Stop_Speed_Save();
                Speed_system.SpeedSavePos = false;
            }
        }
	}

    void FixedUpdate()
    {
        // Health drops by 0.02 on each physics step, so at the default 50 steps a second that is 1
        // point per second.
        if(Speed_system.SpeedSavePos == true)
            Interface.health -= 0.02f;

        // Деактивация буста
        if (Time.time > Shit_system.Shit_time)
        {
            // This runs on every physics step after the deadline, not only once.
            Shit_system.shit_mesh.GetComponent<AudioSource>().Stop();
            Shit_system.shits = false;
            Interface.Shit_Save = false;
        }

        // Загаснуть буст
        if (Shit_system.shits == true)
        {
            Color load = Shit_system.shit.GetColor("_TintColor");
            // Alpha is the seconds left divided by 15, so it starts at 1 on activation and reaches
            // 0 at the deadline; with 6 seconds left it is 0.4.
            load.a = (Shit_system.Shit_time - Time.time)/15;
            Shit_system.shit.SetColor("_TintColor", load);
        }
    }

    /// <summary>
    /// Toggles between two camera setups and returns the new state, which the caller must store in
    /// FullMap_pos.
    /// </summary>
    public bool MapFull_Camera(bool pos, GameObject Map_Cam)
    {
        if(pos == false)
        {
            // false → wide view: size 400 over the object tagged Map, following Target, with a
            // deadline 5 real seconds ahead.
            MapFull_system.timer = Time.realtimeSinceStartup + 5;
            Map_Cam.GetComponent<Map_Cam_Nav>().player = GameObject.Find("Target").transform;
            Map_Cam.transform.position = GameObject.FindGameObjectWithTag("Map").transform.position;
            Map_Cam.camera.orthographicSize = 400;
            pos = true;
        }
        else
        {
            // true → close view: follow the Player-tagged object from 50 units above, at size 100.
            Map_Cam.GetComponent<Map_Cam_Nav>().player = GameObject.FindGameObjectWithTag("Player").transform;
            Map_Cam.transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x, GameObject.FindGameObjectWithTag("Player").transform.position.y + 50,GameObject.FindGameObjectWithTag("Player").transform.position.z);
            Map_Cam.camera.orthographicSize = 100;
            pos = false;
        }
        return pos;
    }

    /// <summary>
    /// Gives other scripts the same toggle that Update uses when the timer ends.
    /// </summary>
    public void Revert_Map()
    {
        MapFull_system.FullMap_pos = MapFull_Camera(MapFull_system.FullMap_pos, Map_system.Camera_Map);
    }

    // Смена карты
    public void Map_Camera(GameObject audio,GameObject Game_Cam,GameObject Map_Cam)
    {
        // Both branches spawn the audio prefab under the player and flip both cameras together, so
        // exactly one of the two is enabled.
        if (Map_system.Camera_Now_active == false)
        {
            Map_system.GUIS.SetActive(true);
            GameObject prefab = Instantiate(audio, transform.position, transform.rotation) as GameObject;
            prefab.transform.parent = FlySys.transform;

            Game_Cam.camera.enabled = false;
            Map_Cam.camera.enabled = true;

            // Sets smooth to 0 while the map is open; the closing branch restores it from
            // LastMoveSmoot.
            FlySys.smooth = 0;
            Map_system.Camera_Now_active = true;
            Interface.esc_menu_active = true;
        }
        else
        {
            Map_system.GUIS.SetActive(false);
            GameObject prefab = Instantiate(audio, transform.position, transform.rotation) as GameObject;
            prefab.transform.parent = FlySys.transform;

            FlySys.smooth = FlySys.LastMoveSmoot;

            Game_Cam.camera.enabled = true;
            Map_Cam.camera.enabled = false;

            // Puts back the close size in case the wide view from MapFull_Camera was still in use.
            Map_Cam.camera.orthographicSize = 100;

            Map_system.Camera_Now_active = false;
            Interface.esc_menu_active = false;
        }
    }

    // Буст
    public void Shit_Activate(GameObject audio,float time)
    {
        GameObject prefab = Instantiate(audio, transform.position, transform.rotation) as GameObject;
        // The argument only goes to the spawned prefab's AudioDelet; the boost length itself is
        // fixed at 15 seconds below.
        prefab.GetComponent<AudioDelet>().time = time;
        prefab.transform.parent = FlySys.transform;

        // Activating again while the boost runs moves the deadline to 15 seconds from now and
        // brings the alpha back to 1.
        Shit_system.Shit_time = Time.time + 15;
        Shit_system.shits = true;
        Interface.Shit_Save = true;
    }

    // Буст скорости
    public void Start_Speed_Save(GameObject audio, float time)
    {
        GameObject prefab = Instantiate(audio, transform.position, transform.rotation) as GameObject;
        prefab.transform.parent = FlySys.transform;
        Interface.SpeedSave = true;

        Speed_system.SpeedSavePos = true;
        // Sets smooth to 1 for the whole speed mode, and FixedUpdate drains health until
        // Stop_Speed_Save is called.
        FlySys.smooth = 1;

        // The blue object is shown when speed mode is off and the red one when it is on.
        Speed_system.Blue_object.SetActive(false);
        Speed_system.Red_object.SetActive(true);
    }

    public void Stop_Speed_Save()
    {
        Speed_system.Blue_object.SetActive(true);
        Speed_system.Red_object.SetActive(false);
        FlySys.smooth = FlySys.LastMoveSmoot;
        Speed_system.SpeedSavePos = false;
        Interface.SpeedSave = false;
    }

    // Режим прозрачности
	public void Hide_Activate(GameObject audio,float radius,GameObject hide,string Mask)
    {
        // Effect and sound are spawned at this object; the hide effect is parented to this object,
        // the sound to the player.
        GameObject prefab = Instantiate(audio, transform.position, transform.rotation) as GameObject;
        prefab.transform.parent = FlySys.transform;

        GameObject effect = Instantiate(hide, transform.position, transform.rotation) as GameObject;
        effect.transform.parent = transform;

        Material[] material = new Material[2];

        Collider[] cols = Physics.OverlapSphere (transform.position, radius);
        
        foreach(Collider c in cols)
        {
            // Only rigidbodies tagged with Mask change, and each of them must carry a Hide_Object,
            // since its Hid_Mat fills both material slots.
            if(c &&  c.rigidbody && c.gameObject.tag == Mask)
            {
                material[0] = c.gameObject.GetComponent<Hide_Object>().Hid_Mat;
                material[1] = c.gameObject.GetComponent<Hide_Object>().Hid_Mat;
                c.gameObject.renderer.materials = material;
            }
        }
    }

    // Взрыв
    public void Boomb_Activate(GameObject audio, float radius, string Mask)
    {
        // Radius is an int in the settings and turns into a float here.
        GameObject prefab = Instantiate(audio, transform.position, transform.rotation) as GameObject;
        prefab.transform.parent = FlySys.transform;

        Collider[] cols = Physics.OverlapSphere (transform.position, radius);
        // A list that isn't empty yet belongs to a sequence that is still running.
        bool running = Boomb_system.Object_For_Boom.Count != 0;

        // The Boom effect is spawned on every press, even when no objects are caught.
        GameObject boom = Instantiate(Boomb_system.Boom, transform.position, transform.rotation) as GameObject;
        boom.transform.parent = transform;

        foreach(Collider c in cols)
        {
            // The bomb takes every rigidbody in range except objects tagged with Mask, bullets and
            // objects already in the list.
            if(c &&  c.rigidbody && c.gameObject.tag != Mask && c.gameObject.tag != "Bullet" && !Boomb_system.Object_For_Boom.Contains(c.gameObject))
            {
                Boomb_system.Object_For_Boom.Add(c.gameObject);
            }
        }

        // If nothing was caught in the radius, no repeating call is started, so EachErBoom never
        // runs on an empty list. A running sequence goes on through the new objects.
        if(!running && Boomb_system.Object_For_Boom.Count != 0)
        {
            i = 0;
            InvokeRepeating("EachErBoom",0 ,0.1f);
        }
    }

    /// <summary>
    /// InvokeRepeating calls this every 0.1 seconds of scaled time; with 3 objects the calls come
    /// at 0, 0.1 and 0.2 seconds, and the third one ends the sequence.
    /// </summary>
    public void EachErBoom()
    {
        Instantiate(Boomb_system.Pos_Boom, Boomb_system.Object_For_Boom[i].transform.position, Boomb_system.Object_For_Boom[i].transform.rotation);
        // Unity destroys the object at the end of the frame, so the tag check below can still read
        // it.
        Destroy(Boomb_system.Object_For_Boom[i]);

        // Random.Range with ints excludes the upper bound, so enemies give 100–149 points and all
        // other objects give 10–24.
        if(Boomb_system.Object_For_Boom[i].tag == "Enemy" || Boomb_system.Object_For_Boom[i].tag == "Shpere_Enemy")
        {
            int points = Random.Range(100,150);
            Interface.score += points;
            Interface.ScoreAnim(points);
        }
        else
        {
            int points = Random.Range(10,25);
            Interface.score += points;
            Interface.ScoreAnim(points);
        }

        i++;

        // Stopping and clearing the list together sets the running check in Boomb_Activate back to
        // false for the next bomb.
        if(i == Boomb_system.Object_For_Boom.Count)
        {
            CancelInvoke("EachErBoom");
            Boomb_system.Object_For_Boom.Clear();
        }
    }

    // Стандартный цвет
    private void Set_Standart_Color()
    {
        // Sets the tint alpha to 0 at Start, so the boost overlay stays invisible until
        // Shit_Activate and the fade in FixedUpdate raise it.
        Color load = Shit_system.shit.GetColor("_TintColor");
        load.a = 0;
        Shit_system.shit.SetColor("_TintColor", load);
    }

}
