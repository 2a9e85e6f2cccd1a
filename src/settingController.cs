/*
 * Backs the settings menu. Four button handlers each step one static generatoreMondo option up by
 * one and wrap back to its first value after its last. backToHome swaps the settings panel for the
 * main menu, and Update halts the panel's rise once it passes y 40.
 */
using UnityEngine;

public class settingController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (this.transform.transform.position.y > 40)
		{
			this.transform.rigidbody.velocity = Vector3.zero;
		}

	}

	public void camera()
	{
		generatoreMondo.CAMERA_MODE ++;

		// Going past CAMERA_MODE_DYNAMIC resets the mode to CAMERA_MODE_NORMAL, so repeated
		// presses cycle through every integer between the two. The other handlers work the same
		// way.
		if(generatoreMondo.CAMERA_MODE>generatoreMondo.CAMERA_MODE_DYNAMIC)
		{
			generatoreMondo.CAMERA_MODE = generatoreMondo.CAMERA_MODE_NORMAL;
		}
	}

	public void difficulty()
	{
		generatoreMondo.GAME_DIFFICULTY ++;
		
		if(generatoreMondo.GAME_DIFFICULTY>generatoreMondo.GAME_DIFFICULTY_HIGH)
		{
			generatoreMondo.GAME_DIFFICULTY = generatoreMondo.GAME_DIFFICULTY_NORMAL;
		}
	}
	
	public void enemy_speed()
	{
		generatoreMondo.ENEMY_SPEED ++;
		
		if(generatoreMondo.ENEMY_SPEED>generatoreMondo.ENEMY_SPEED_SLOW)
		{
			generatoreMondo.ENEMY_SPEED = generatoreMondo.ENEMY_SPEED_NORMAL;
		}
	}
	
	public void enemy_number()
	{
		generatoreMondo.ENEMY_NUMBER ++;
		
		if(generatoreMondo.ENEMY_NUMBER>generatoreMondo.ENEMY_NUMBER_LOW)
		{
			generatoreMondo.ENEMY_NUMBER = generatoreMondo.ENEMY_NUMBER_NORMAL;
		}
	}

	public void backToHome()
	{
		float defaultColor = UnityEngine.Random.Range (0.1f, 0.5f);
		
		GameObject sole = GameObject.Find ("sole");
		
		if(sole != null)
		{
			sole.light.color = new Color (defaultColor, defaultColor, defaultColor);
		}
		
		// These lookups have no null check, so both menus must exist in the scene.
		GameObject mainMenu = GameObject.Find("mainMenu");
		GameObject settingsMenu = GameObject.Find("settingsMenu");
		
		// The main menu is placed at y 10 and given an upward velocity of 8. The settings panel
		// drops to y -30 and stops, and the camera is lifted and made to follow the main menu.
		mainMenu.transform.position = new Vector3(mainMenu.transform.position.x,10,mainMenu.transform.position.z);
		settingsMenu.transform.position = new Vector3(settingsMenu.transform.position.x,-30,settingsMenu.transform.position.z);
		
		mainMenu.rigidbody.velocity = Vector3.up*8;
		settingsMenu.rigidbody.velocity = Vector3.zero;
		
		GameObject MainCamera = GameObject.Find("Main Camera");
		MainCamera.transform.position = new Vector3(MainCamera.transform.position.x,3000,MainCamera.transform.position.z);
		MainCamera.GetComponent<SmoothFollow>().target = mainMenu.transform;
		MainCamera.GetComponent<SmoothFollow>().distance = 55;
		MainCamera.GetComponent<SmoothFollow>().height = 10;
		
	}
}
