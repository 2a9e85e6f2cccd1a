/*
 * Shows the current settings as words in named child UI Texts. Start builds four label lists. Each
 * frame, Update indexes them with 1-based values from generatoreMondo: CAMERA_MODE from 1 to 4,
 * and GAME_DIFFICULTY, ENEMY_NUMBER and ENEMY_SPEED from 1 to 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class popolaSetting : MonoBehaviour {
	
	private List<string> camera;
	private List<string> difficulty;
	private List<string> enemy_speed;
	private List<string> enemy_number;
	
	// Use this for initialization
	void Start () {
	
		camera = new List<string>();
		difficulty = new List<string>();
		enemy_speed = new List<string>();
		enemy_number = new List<string>();

		// Order matters: position n-1 is the label shown for CAMERA_MODE n.
		camera.Add ("Normal");
		camera.Add ("Map");
		camera.Add ("Dynamic Map");
		camera.Add ("Dynamic");

		difficulty.Add ("Normal");
		difficulty.Add ("High");

		enemy_number.Add ("Normal");
		enemy_number.Add ("Low");

		enemy_speed.Add ("Normal");
		enemy_speed.Add ("Slow");

	}

	
	// Update is called once per frame
	void Update () {
	
		// Each setting gets its own pass over the children. A child whose name contains several of
		// the keys is written by each matching pass.
		foreach (Transform child in transform){	


			if(child.name.Contains("Text_camera")){
				
				child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.yellow;
				child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
				// CAMERA_MODE 3 shows "Dynamic Map". A value outside 1–4 throws in every frame's
				// Update.
				child.gameObject.GetComponent<UnityEngine.UI.Text>().text=camera[generatoreMondo.CAMERA_MODE-1];
				
			}	
		}

		foreach (Transform child in transform){	
			
			if(child.name.Contains("Text_difficult")){
				child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.yellow;
				child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
				child.gameObject.GetComponent<UnityEngine.UI.Text>().text=difficulty[generatoreMondo.GAME_DIFFICULTY-1];
				
			}	
		}

		foreach (Transform child in transform){	
			
			if(child.name.Contains("Text_enemy_num")){
				
				child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.yellow;
				child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
				// ENEMY_NUMBER 2 shows "Low". Note that number and speed list "Normal" first.
				child.gameObject.GetComponent<UnityEngine.UI.Text>().text=enemy_number[generatoreMondo.ENEMY_NUMBER-1];
				
			}	
		}

		foreach (Transform child in transform){	
			
			if(child.name.Contains("Text_enemy_speed")){
				
				child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.yellow;
				child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
				child.gameObject.GetComponent<UnityEngine.UI.Text>().text=enemy_speed[generatoreMondo.ENEMY_SPEED-1];
				
			}	
		}
	}
}
