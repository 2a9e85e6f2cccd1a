using UnityEngine;

public class startGameController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {


		// The main menu stops lower than the other panels, at y 30 instead of 40.
		if (this.transform.transform.position.y > 30)
		{
			this.transform.rigidbody.velocity = Vector3.zero;
		}

	}
}
