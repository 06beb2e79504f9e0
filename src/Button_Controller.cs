/*
 * Turns taps on on-screen GUITexture buttons, plus the S and K keys, into calls on the player's
 * Boost_System and fly_system and into changes on the shared Interface component. Start must run
 * before Update: it resolves every reference by scene object name and fills the counters from
 * PlayerPrefs. Each frame handles touch begins for exactly one touch and for exactly two touches
 * in separate branches. Consumable counts live in PlayerPrefs and are decremented there before a
 * label is refreshed, so the stored value and the text stay equal. Map mode is tracked in
 * B_Sys.Map_system.Map_Select and mirrored into TherdPerson.noneActive.
 */
using UnityEngine;

public class Button_Controller : MonoBehaviour
{
	/// <summary>
	/// Start overwrites both references with components found on the object named "player", so any
	/// Inspector assignment is replaced.
	/// </summary>
	public fly_system FlySys;
	public Boost_System B_Sys;

	/// <summary>
	/// Shows the stored energy cast to int, which truncates it; for example, 12.7 shows as 12.
	/// </summary>
	public GUIText Energy_Shop_Count;
	public GUITexture Energy_Button;
	public GUITexture Fire_Button;
	public GUITexture SpeedSave_Button;
	public GUITexture ShitsSave_Button;
	public GUITexture HideSave_Button;
	public GUITexture BoombSave_Button;
	public GUITexture Map_Button;
	public GUITexture MapFull_Button;
	public GUITexture Store_Button;


	public GUIText Boom_text;
	public GUIText Hide_text;
	public GUIText Shits_text;

	void Start ()
	{
		// Each lookup needs an active scene object with exactly that name; if Find returns null,
		// the chained GetComponent call throws and the rest of Start does not run.
		B_Sys = GameObject.Find ("player").GetComponent<Boost_System> ();
		inter = GameObject.Find ("GUI").GetComponent<Interface> ();
		FlySys = GameObject.Find ("player").GetComponent<fly_system> ();

		Energy_Shop_Count = GameObject.Find ("EnergyCount").GetComponent<GUIText> ();
		Energy_Button = GameObject.Find ("EnergyButton").GetComponent<GUITexture> ();
		Fire_Button = GameObject.Find ("FireJoystick").GetComponent<GUITexture> ();
		SpeedSave_Button = GameObject.Find ("SpeedSave").GetComponent<GUITexture> ();
		ShitsSave_Button = GameObject.Find ("ShitsSave").GetComponent<GUITexture> ();
		// The hide button is looked up under the scene name "FindSave", not "HideSave".
		HideSave_Button = GameObject.Find ("FindSave").GetComponent<GUITexture> ();
		BoombSave_Button = GameObject.Find ("BoomSave").GetComponent<GUITexture> ();
		Map_Button = GameObject.Find ("Map_ico").GetComponent<GUITexture> ();
		MapFull_Button = GameObject.Find ("MapFull_ico").GetComponent<GUITexture> ();
		Store_Button = GameObject.Find ("Store_ico").GetComponent<GUITexture> ();
		Boom_text = GameObject.Find ("BoomCount").GetComponent<GUIText> ();
		Hide_text = GameObject.Find ("HideCount").GetComponent<GUIText> ();
		Shits_text = GameObject.Find ("ShitsCount").GetComponent<GUIText> ();

		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows 0 on each counter.
		Boom_text.text = "" + PlayerPrefs.GetInt ("Boomb");
		Hide_text.text = "" + PlayerPrefs.GetInt ("Hides");
		Shits_text.text = "" + PlayerPrefs.GetInt ("Shits");
		Energy_Shop_Count.text = "" + (int)PlayerPrefs.GetFloat ("Player_Energy");
	}

	string info;
	string DebString;
	
	public Interface inter;
	
	/// <summary>
	/// Double-tap detection: two single-touch taps less than catchTime (0.25 s) apart call
	/// Way_Point.
	/// </summary>
	float lastClickTime = 0.0f;
	float catchTime = 0.25f;

	void Update ()
	{
		// Opens the shop like the store button does, but without resetting scrollPosition or pos.
		if (Input.GetKeyDown (KeyCode.S)) {
			inter.shop = true;
			inter.shop_out = true;
			Interface.esc_menu_active = true;
		}

		// Three or more touches match neither this branch nor the two-touch branch and are
		// ignored.
		if (Input.touchCount == 1) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				
				if (!Interface.esc_menu_active && !Interface.finish_level) {
					
					// A fire tap does not update lastClickTime; every other tap does, including
					// taps on other buttons. For example, taps at 10.00 s and 10.20 s give 0.20 <
					// 0.25, so Way_Point runs.
					if (Fire_Button.HitTest (Input.GetTouch (0).position)) {
						FlySys.Fire_Select ();
					} else {
						if (Time.time - lastClickTime < catchTime) {
							FlySys.Way_Point ();
						}
						
						lastClickTime = Time.time;
						
					}
					
					// The button checks are independent ifs, so a touch inside overlapping buttons
					// triggers each of them. This one toggles speed save on and off with
					// SpeedSavePos.
					if (SpeedSave_Button.HitTest (Input.GetTouch (0).position)) {
						if (B_Sys.Speed_system.SpeedSavePos == false) {
							B_Sys.Start_Speed_Save (B_Sys.Speed_system.Audio, B_Sys.Speed_system.Speed_time);
							B_Sys.Speed_system.SpeedSavePos = true;
						} else {
							B_Sys.Stop_Speed_Save ();
							B_Sys.Speed_system.SpeedSavePos = false;
						}
					}
					
					// Needs inter.Shit_Save to be false and a stored count above zero. The hide
					// and boomb buttons below check only the count.
					if (ShitsSave_Button.HitTest (Input.GetTouch (0).position) && inter.Shit_Save == false && PlayerPrefs.GetInt ("Shits") > 0) {		
						
						PlayerPrefs.SetInt ("Shits", PlayerPrefs.GetInt ("Shits") - 1);
						Shits_text.text = "" + PlayerPrefs.GetInt ("Shits");
						
						B_Sys.Shit_Activate (B_Sys.Shit_system.Audio, B_Sys.Shit_system.Shit_time);
					}
					if (HideSave_Button.HitTest (Input.GetTouch (0).position) && PlayerPrefs.GetInt ("Hides") > 0) {
						PlayerPrefs.SetInt ("Hides", PlayerPrefs.GetInt ("Hides") - 1);
						Hide_text.text = "" + PlayerPrefs.GetInt ("Hides");
						B_Sys.Hide_Activate (B_Sys.Hide_system.Audio, B_Sys.Hide_system.Radius, B_Sys.Hide_system.Hide, B_Sys.Hide_system.Mask);
					}
					
					if (BoombSave_Button.HitTest (Input.GetTouch (0).position) && PlayerPrefs.GetInt ("Boomb") > 0) {
						PlayerPrefs.SetInt ("Boomb", PlayerPrefs.GetInt ("Boomb") - 1);
						Boom_text.text = "" + PlayerPrefs.GetInt ("Boomb");
						B_Sys.Boomb_Activate (B_Sys.Boomb_system.Audio, B_Sys.Boomb_system.Radius, B_Sys.Boomb_system.Mask);
					}
					
					if (Store_Button.HitTest (Input.GetTouch (0).position)) {
						inter.shop = true;
						inter.shop_out = true;
						inter.scrollPosition = Vector2.zero;
						inter.pos = 0;
						Interface.esc_menu_active = true;
					}
					
					// Refill example: MaxHealth 100 and health 70 leave 30 missing. Energy 50
					// gives energy 20 and health 100, while energy 20 gives health 90 and energy
					// 0. The label refreshes even when no energy was spent.
					if (Energy_Button.HitTest (Input.GetTouch (0).position)) {
						if (inter.Energy_count > 0) {
							
							float missingHealth = inter.MaxHealth - inter.health;
							
							if (inter.Energy_count > missingHealth) {
								inter.Energy_count -= missingHealth;
								inter.health += missingHealth;
								PlayerPrefs.SetFloat ("Player_Energy", inter.Energy_count);
							} else {
								inter.health += inter.Energy_count;
								inter.Energy_count = 0;
								PlayerPrefs.SetFloat ("Player_Energy", inter.Energy_count);
							}
							
						}
						Energy_Shop_Count.text = "" + (int)PlayerPrefs.GetFloat ("Player_Energy");
					}
				}

				// Outside the menu/finish gate, so the map can be closed while the menu is active.
				// It can only be opened when the menu is not active, and finish_level is not
				// checked.
				if (Map_Button.HitTest (Input.GetTouch (0).position)) {
					
					if (!Interface.esc_menu_active && !B_Sys.Map_system.Map_Select) {
						TherdPerson.noneActive = true;
						B_Sys.Map_Camera (B_Sys.Map_system.Audio, B_Sys.Map_system.Camera_Game, B_Sys.Map_system.Camera_Map);
						B_Sys.Map_system.Map_Select = true;
					} else if (B_Sys.Map_system.Map_Select) {
						TherdPerson.noneActive = false;
						B_Sys.Map_Camera (B_Sys.Map_system.Audio, B_Sys.Map_system.Camera_Game, B_Sys.Map_system.Camera_Map);
						B_Sys.Map_system.Map_Select = false;
						// The map key froze play when it opened the map.
						Time.timeScale = 1;
					}
				}
				// Runs after the toggle above, so it reads the Map_Select value set by the same
				// touch.
				if (B_Sys.Map_system.Map_Select == true) {
					if (MapFull_Button.HitTest (Input.GetTouch (0).position)) {
						inter.MapFull = true;
					}
				}
			}
		}
		
		// GetKey is true for every frame the key is held, and this path ignores the menu and
		// finish flags. Once health is full, the missing amount is 0, so later frames leave the
		// values unchanged and only rewrite PlayerPrefs.
		if (Input.GetKey (KeyCode.K) && inter.Energy_count > 0) {
			float missingHealth = inter.MaxHealth - inter.health;
			
			if (inter.Energy_count > missingHealth) {
				inter.Energy_count -= missingHealth;
				inter.health += missingHealth;
				PlayerPrefs.SetFloat ("Player_Energy", inter.Energy_count);
			} else {
				inter.health += inter.Energy_count;
				inter.Energy_count = 0;
				PlayerPrefs.SetFloat ("Player_Energy", inter.Energy_count);
			}
			
			Energy_Shop_Count.text = "" + (int)PlayerPrefs.GetFloat ("Player_Energy");
		}
		
		//для 2 тачей
		if (Input.touchCount == 2) {
			// When either touch begins, both positions are tested. A finger already resting on a
			// button therefore fires that button again when a second finger lands elsewhere. No
			// double-tap waypoint is handled in this branch.
			if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (1).phase == TouchPhase.Began) {

				if (!Interface.esc_menu_active && !Interface.finish_level) {
					if (Fire_Button.HitTest (Input.GetTouch (0).position) ||Fire_Button.HitTest (Input.GetTouch (1).position)) {
						FlySys.Fire_Select ();
					}
					
					if (SpeedSave_Button.HitTest (Input.GetTouch (0).position) || SpeedSave_Button.HitTest (Input.GetTouch (1).position)) {
						if (B_Sys.Speed_system.SpeedSavePos == false) {
							B_Sys.Start_Speed_Save (B_Sys.Speed_system.Audio, B_Sys.Speed_system.Speed_time);
							B_Sys.Speed_system.SpeedSavePos = true;
						} else {
							B_Sys.Stop_Speed_Save ();
							B_Sys.Speed_system.SpeedSavePos = false;
						}
					}
					
					// The nested condition has the same effect as the combined condition in the
					// single-touch branch.
					if (ShitsSave_Button.HitTest (Input.GetTouch (0).position) || ShitsSave_Button.HitTest (Input.GetTouch (1).position)) {
						if (inter.Shit_Save == false && PlayerPrefs.GetInt ("Shits") > 0) {		
							PlayerPrefs.SetInt ("Shits", PlayerPrefs.GetInt ("Shits") - 1);
							Shits_text.text = "" + PlayerPrefs.GetInt ("Shits");
							B_Sys.Shit_Activate (B_Sys.Shit_system.Audio, B_Sys.Shit_system.Shit_time);
						}
					}
					
					if (HideSave_Button.HitTest (Input.GetTouch (0).position) || HideSave_Button.HitTest (Input.GetTouch (1).position)) {
						if (PlayerPrefs.GetInt ("Hides") > 0) {
							PlayerPrefs.SetInt ("Hides", PlayerPrefs.GetInt ("Hides") - 1);
							Hide_text.text = "" + PlayerPrefs.GetInt ("Hides");
							B_Sys.Hide_Activate (B_Sys.Hide_system.Audio, B_Sys.Hide_system.Radius, B_Sys.Hide_system.Hide, B_Sys.Hide_system.Mask);
						}
					}
					
					if (BoombSave_Button.HitTest (Input.GetTouch (0).position) || BoombSave_Button.HitTest (Input.GetTouch (1).position)) {
						if (PlayerPrefs.GetInt ("Boomb") > 0) {
							PlayerPrefs.SetInt ("Boomb", PlayerPrefs.GetInt ("Boomb") - 1);
							Boom_text.text = "" + PlayerPrefs.GetInt ("Boomb");
							B_Sys.Boomb_Activate (B_Sys.Boomb_system.Audio, B_Sys.Boomb_system.Radius, B_Sys.Boomb_system.Mask);
						}
					}
					
					if (Store_Button.HitTest (Input.GetTouch (0).position) || Store_Button.HitTest (Input.GetTouch (1).position)) {
						inter.shop = true;
						inter.shop_out = true;
						inter.scrollPosition = Vector2.zero;
						inter.pos = 0;
						Interface.esc_menu_active = true;
					}
					
					// The same refill arithmetic as the single-touch branch is used, with either
					// touch able to hit the button.
					if (Energy_Button.HitTest (Input.GetTouch (0).position) || Energy_Button.HitTest (Input.GetTouch (1).position)) {
						if (inter.Energy_count > 0) {
							
							float missingHealth = inter.MaxHealth - inter.health;
							
							if (inter.Energy_count > missingHealth) {
								inter.Energy_count -= missingHealth;
								inter.health += missingHealth;
								PlayerPrefs.SetFloat ("Player_Energy", inter.Energy_count);
							} else {
								inter.health += inter.Energy_count;
								inter.Energy_count = 0;
								PlayerPrefs.SetFloat ("Player_Energy", inter.Energy_count);
							}
							
						}
						Energy_Shop_Count.text = "" + (int)PlayerPrefs.GetFloat ("Player_Energy");
					}
				}

				// Toggles the map under the same rules as the single-touch branch, with either
				// touch able to hit the button.
				if (Map_Button.HitTest (Input.GetTouch (0).position) || Map_Button.HitTest (Input.GetTouch (1).position)) {
					
					if (!Interface.esc_menu_active && B_Sys.Map_system.Map_Select == false) {
						TherdPerson.noneActive = true;
						B_Sys.Map_Camera (B_Sys.Map_system.Audio, B_Sys.Map_system.Camera_Game, B_Sys.Map_system.Camera_Map);
						B_Sys.Map_system.Map_Select = true;
					} else if (B_Sys.Map_system.Map_Select == true) {
						TherdPerson.noneActive = false;
						B_Sys.Map_Camera (B_Sys.Map_system.Audio, B_Sys.Map_system.Camera_Game, B_Sys.Map_system.Camera_Map);
						B_Sys.Map_system.Map_Select = false;
						// The map key froze play when it opened the map.
						Time.timeScale = 1;
					}
				}
				
				
				// Sets MapFull while map mode is on if either touch is on the full-map button.
				if (B_Sys.Map_system.Map_Select == true) {
					if (MapFull_Button.HitTest (Input.GetTouch (0).position) ||
					    MapFull_Button.HitTest (Input.GetTouch (1).position)) {
						inter.MapFull = true;
					}
				}
				
			}//2 тача
		}
	}
}
