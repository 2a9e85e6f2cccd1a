using UnityEngine;

public class startGameController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {


		// The start game panel stops at y 30, as the main menu and the confirm panel do.
		if (this.transform.transform.position.y > 30)
		{
			this.transform.rigidbody.velocity = Vector3.zero;
		}

	}
}
