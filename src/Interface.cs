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

	// Shop prices, in points.
	public const int BoombPrice = 1000;
	public const int HidesPrice = 500;
	public const int ShitsPrice = 500;
	public const int EnergyPrice = 500;
	const float ShopWidth = 300;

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

		// The shop slides in from the right edge while shop_out.
		if (shop_out && pos < ShopWidth)
			pos += 20;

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

		if (shop) {
			Rect area = new Rect (Screen.width - pos, 0, ShopWidth, Screen.height);
			GUI.Box (area, "Shop");
			scrollPosition = GUI.BeginScrollView (new Rect (area.x, 30, ShopWidth, Screen.height - 80), scrollPosition, new Rect (0, 0, ShopWidth - 20, 200));
			GUI.Label (new Rect (10, 0, ShopWidth - 40, 30), "Points " + PlayerPrefs.GetInt ("Player_Score"));
			Buy (1, "Boomb", BoombPrice, "BoomCount");
			Buy (2, "Hides", HidesPrice, "HideCount");
			Buy (3, "Shits", ShitsPrice, "ShitsCount");
			Buy (4, "Player_Energy", EnergyPrice, "EnergyCount");
			GUI.EndScrollView ();
			// Closing frees the HUD buttons.
			if (GUI.Button (new Rect (area.x + 10, Screen.height - 45, ShopWidth - 20, 35), "Close")) {
				shop_out = false;
				shop = false;
				esc_menu_active = false;
			}
		}

		if (finish_level) {
			GUI.Box (new Rect (200, 100, 400, 280), "Level finished");
			GUI.Label (new Rect (220, 140, 360, 30), "Time bonus " + (int)time_score);
			GUI.Label (new Rect (220, 175, 360, 30), "Energy bonus " + (int)energy_bonuce);
			GUI.Label (new Rect (220, 210, 360, 30), "Score " + score);
			GUI.Label (new Rect (220, 245, 360, 30), "Total " + (int)total_score);
			if (GUI.Button (new Rect (300, 310, 200, 50), "Next"))
				Application.LoadLevel (PlayerPrefs.GetInt ("Continue"));
		}
	}

	// With enough points, the price buys one more of the item's stock (50 for energy), shown on the
	// HUD text that Button_Controller shows it on.
	void Buy (int row, string item, int price, string count) {
		string label = item == "Player_Energy" ? "50 Energy" : item;
		if (GUI.Button (new Rect (10, row * 40, ShopWidth - 40, 35), label + " " + price) && PlayerPrefs.GetInt ("Player_Score") >= price) {
			PlayerPrefs.SetInt ("Player_Score", PlayerPrefs.GetInt ("Player_Score") - price);
			if (item == "Player_Energy") {
				Energy_count += 50;
				PlayerPrefs.SetFloat (item, Energy_count);
			} else
				PlayerPrefs.SetInt (item, PlayerPrefs.GetInt (item) + 1);
			GameObject.Find (count).guiText.text = "" + (int)PlayerPrefs.GetFloat (item);
		}
	}
}
