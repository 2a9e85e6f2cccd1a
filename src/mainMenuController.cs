using UnityEngine;

/// <summary>
/// Makes the main menu rise at start and stop once it passes y 30.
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
