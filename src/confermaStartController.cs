using UnityEngine;

/**
 * Inherits from MonoBehaviour the methods Start() and Update(): 
 * - Start() is called at the very beginning of when a game is loaded, before the Update() method
 * - Update() is called at the beginning of each frame of the game
 * public class should have the same name as the file
 * */
public class confermaStartController : MonoBehaviour
{
	//Methods
    void Start()
    {
       
    }
    void Update()
    {
		// The panel rises under its rigidbody velocity and is stopped once it passes y = 30.
		if (transform.transform.position.y > 30)
		{
			transform.rigidbody.velocity = Vector3.zero;
		}
    }
	
	public void backToHome()
	{
		float tempColor = Random.Range (0.1f, 0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole!=null)
		{
			sole.light.color=new Color(tempColor, tempColor, tempColor);
		}
		
		GameObject mainMenu = GameObject.Find("mainMenu");
		GameObject confirmStartMenu = GameObject.Find("confirmStartMenu");
		mainMenu.transform.position = new Vector3(mainMenu.transform.position.x, 10, mainMenu.transform.position.z);
		// Moving the panel to y = -30 with zero velocity hides it below the view until it is
		// opened again.
		confirmStartMenu.transform.position = new Vector3(confirmStartMenu.transform.position.x, -30, confirmStartMenu.transform.position.z);
		
		mainMenu.rigidbody.velocity = Vector3.up * 8;
		confirmStartMenu.rigidbody.velocity = Vector3.zero;
		
		GameObject cam = GameObject.Find ("Main Camera");
		// Placing the camera at y = 3000 makes SmoothFollow swoop down onto the main menu, at
		// distance 55 and height 10.
		cam.transform.position = new Vector3 (cam.transform.position.x, 3000, cam.transform.position.z);
		cam.GetComponent<SmoothFollow>().target = mainMenu.transform;
		cam.GetComponent<SmoothFollow>().distance = 55;
		cam.GetComponent<SmoothFollow>().height = 10;
	}
}
