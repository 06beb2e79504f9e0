/*
 * When the player enters this trigger, it scores the level once through the shared Interface, then
 * records the unlocked level in PlayerPrefs. It also sets Continue to the next scene's build
 * index. The scene name must read "World_Number". A number that is not a multiple of 15 marks its
 * own index in that world's array. A multiple of 15 instead marks slot 0 of the next world's
 * array.
 */
using UnityEngine;
using System;

public class LoadNewLevels  : MonoBehaviour {
	
	/// <summary>
	/// Set after the first scoring, so entering the trigger again does not resubmit the score.
	/// </summary>
	private bool score_go;
	
	private int[] Level_Num = new int[15];
	private string world = "";
	
	public 		Interface 		Inter;
	
	// Use this for initialization
	void Start () {
		// Needs an object named GUI carrying an Interface component.
		Inter = GameObject.Find("GUI").GetComponent<Interface>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			
			// find out if the portal is pass and do it one time
			if(score_go == false)
			{
				Interface.finish_level = true;
			
				//Berechnen der Scores
				Inter.time_score = (1.0f/(Inter.time_start*Inter.time_start)) * 10000000;
				// The time score falls with the square of time_start: 100 gives 10000000 / 10000 =
				// 1000. Each health point adds 25.
				Inter.energy_bonuce = Inter.health * 25;
				Inter.total_score = Inter.time_score+Inter.energy_bonuce+Inter.score;
			
				Inter.ScoreEnter((int)Inter.total_score);
				score_go = true;
			}
			
			// For example "Fly_07" gives world "Fly" and level number 7.
			string[] parts = Application.loadedLevelName.Split('_');
			world = parts[0];
			
			
			// Levels 15, 30 and so on unlock the next world: "Fly_15" sets slot 0 of
			// Level_Zamok_2.
			if(int.Parse(parts[1])%15 !=0){
				if(parts[0] == "Fly"){
					print ("Fly_01");
					Level_Num = PlayerPrefsX.GetIntArray("Level_Zamok_1");
					// The level number is used directly as the index, so "Fly_07" sets index 7 to
					// 1.
					Level_Num[int.Parse(parts[1])] = 1;
					PlayerPrefsX.SetIntArray("Level_Zamok_1",Level_Num);
					PlayerPrefs.SetInt("Continue", Application.loadedLevel + 1);
				}else if(parts[0] == "Electra"){
					print ("Electra");
					Level_Num = PlayerPrefsX.GetIntArray("Level_Zamok_2");
					Level_Num[int.Parse(parts[1])] = 1;
					PlayerPrefsX.SetIntArray("Level_Zamok_2",Level_Num);
					PlayerPrefs.SetInt("Continue", Application.loadedLevel + 1);
				}else if(parts[0] == "Rombu"){
					Level_Num = PlayerPrefsX.GetIntArray("Level_Zamok_3");
					Level_Num[int.Parse(parts[1])] = 1;
					PlayerPrefsX.SetIntArray("Level_Zamok_3",Level_Num);
					PlayerPrefs.SetInt("Continue", Application.loadedLevel + 1);
				}
				
			}else{
			switch (world){
					
					 case "Fly":
				print ("Electra_01");
						Level_Num = PlayerPrefsX.GetIntArray("Level_Zamok_2");
						Level_Num[0] = 1;
						PlayerPrefsX.SetIntArray("Level_Zamok_2",Level_Num);
						PlayerPrefs.SetInt("Continue", Application.loadedLevel + 1);
						break;
					    
					 case "Electra":
				print ("Rombu_01");
						Level_Num = PlayerPrefsX.GetIntArray("Level_Zamok_3");
						Level_Num[0] = 1;
						PlayerPrefsX.SetIntArray("Level_Zamok_3",Level_Num);
						PlayerPrefs.SetInt("Continue", Application.loadedLevel + 1);
						break;
					
					case "Rombu":
						Level_Num = PlayerPrefsX.GetIntArray("Level_Zamok_3");
						Level_Num[0] = 1;
						PlayerPrefsX.SetIntArray("Level_Zamok_3",Level_Num);
						PlayerPrefs.SetInt("Continue", Application.loadedLevel + 1);
						break;
					
					case "Fin":
						break;
					    
				}
			}
		}
	}
}
