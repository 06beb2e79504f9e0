using UnityEngine;

public class Interface : MonoBehaviour {
	// Statics outlive a level, so Start clears them.
	public static bool esc_menu_active;
	public static bool finish_level;

	public float MaxHealth = 100;
	public float health;
	public float Energy_count;
	public int score;

	public bool SpeedSave;
	public bool Shit_Save;
	public bool MapFull;

	public bool shop;
	public bool shop_out;
	public Vector2 scrollPosition;
	public float pos;

	public float time_start;
	public float time_score;
	public float energy_bonuce;
	public float total_score;

	string score_anim = "";
	float score_anim_end;

	void Start () {
		esc_menu_active = false;
		finish_level = false;
		health = MaxHealth;
		Energy_count = PlayerPrefs.GetFloat ("Player_Energy");
	}

	void Update () {
		// Level time, in level seconds, until the exit portal is reached.
		if (!finish_level)
			time_start += Time.deltaTime;

		// Asked for by the Q key and the full-map button.
		if (MapFull) {
			MapFull = false;
			GameObject.Find ("player").GetComponent<Boost_System> ().Revert_Map ();
		}
	}

	// Shows "+n" for one second.
	public void ScoreAnim (int n) {
		score_anim = "+" + n;
		score_anim_end = Time.time + 1;
	}

	// Banks the level's total in the player's points, which the shop spends.
	public void ScoreEnter (int total) {
		PlayerPrefs.SetInt ("Player_Score", PlayerPrefs.GetInt ("Player_Score") + total);
	}

	void OnGUI () {
		GUI.Label (new Rect (10, 10, 400, 20), "Health " + (int)health + "  Score " + score + "  Time " + (int)time_start);
		if (Time.time < score_anim_end)
			GUI.Label (new Rect (10, 30, 100, 20), score_anim);
	}
}
