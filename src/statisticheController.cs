/*
 * Backs the statistics panel. Update stops its upward motion above y 40. backToHome sends the
 * panel down to y -30, raises the main menu and points the camera at it.
 */
using UnityEngine;

public class statisticheController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The panel keeps rising until it is above y 40, and then zeroing its velocity parks it
		// there.
		if (this.transform.transform.position.y > 40)
		{
			this.transform.rigidbody.velocity = Vector3.zero;
		}
		
	}
	
	public void backToHome()
	{
		// The sun gets a random grey light of 0.1 to 0.5 on every channel each time this runs.
		float defaultColor = UnityEngine.Random.Range (0.1f, 0.5f);
		
		GameObject sole = GameObject.Find ("sole");
		
		if(sole != null)
		{
			sole.light.color = new Color (defaultColor, defaultColor, defaultColor);
		}
		
		// These lookups have no null check, so both menus must exist in the scene.
		GameObject mainMenu = GameObject.Find("mainMenu");
		GameObject statisticheMenu = GameObject.Find("statisticheMenu");
		
		mainMenu.transform.position = new Vector3(mainMenu.transform.position.x,10,mainMenu.transform.position.z);
		statisticheMenu.transform.position = new Vector3(statisticheMenu.transform.position.x,-30,statisticheMenu.transform.position.z);
		
		mainMenu.rigidbody.velocity = Vector3.up*8;
		statisticheMenu.rigidbody.velocity = Vector3.zero;
		
		// The camera is lifted to y 3000 and handed the main menu as its SmoothFollow target, with
		// distance 55 and height 10.
		GameObject MainCamera = GameObject.Find("Main Camera");
		MainCamera.transform.position = new Vector3(MainCamera.transform.position.x,3000,MainCamera.transform.position.z);
		MainCamera.GetComponent<SmoothFollow>().target = mainMenu.transform;
		MainCamera.GetComponent<SmoothFollow>().distance = 55;
		MainCamera.GetComponent<SmoothFollow>().height = 10;
		
	}
}
