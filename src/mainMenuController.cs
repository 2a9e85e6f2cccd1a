using UnityEngine;

/// <summary>
/// Makes a menu panel rise at start and stop once it passes y 30, the ceiling for every panel
/// raised by mainMenu.
/// </summary>
public class mainMenuController : MonoBehaviour {

	// Use this for initialization
	void Start () {

		rigidbody.velocity = Vector3.up*8;				
	}
	
	// Update is called once per frame
	void Update () {

		//altezza massima
		if(transform.transform.position.y > 30f){
			transform.rigidbody.velocity=Vector3.zero;
		}
	}
}
