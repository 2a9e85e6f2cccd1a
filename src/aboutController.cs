using UnityEngine;

/**
 * Inherits from MonoBehaviour the methods Start() and Update(): 
 * - Start() is called at the very beginning of when a game is loaded, before the Update() method
 * - Update() is called at the beginning of each frame of the game
 * public class should have the same name as the file
 * */
public class aboutController : MonoBehaviour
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
		GameObject aboutMenu = GameObject.Find("aboutMenu");
		// Moving the main menu to y = 10 and giving it upward speed makes it rise until its own
		// controller stops it.
		mainMenu.transform.position = new Vector3(mainMenu.transform.position.x, 10, mainMenu.transform.position.z);
		aboutMenu.transform.position = new Vector3(aboutMenu.transform.position.x, -30, aboutMenu.transform.position.z);
		
		mainMenu.rigidbody.velocity = Vector3.up * 8;
		aboutMenu.rigidbody.velocity = Vector3.zero;
		
		
		GameObject cam = GameObject.Find ("Main Camera");
		// Placing the camera at y = 3000 makes SmoothFollow swoop down onto the main menu.
		cam.transform.position = new Vector3 (cam.transform.position.x, 3000, cam.transform.position.z);
		cam.GetComponent<SmoothFollow>().target = mainMenu.transform;
		cam.GetComponent<SmoothFollow>().distance = 55;
		cam.GetComponent<SmoothFollow>().height = 10;
	}
}
