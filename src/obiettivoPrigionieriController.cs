/*
 * Parks this marker under the player at y -120 while inactive and raises it to the player's height
 * once attivato is set. The player's direction button toggles attivato, and enemies read it.
 */
using UnityEngine;

public class obiettivoPrigionieriController : MonoBehaviour {

	public bool attivato;
	private GameObject protagonista;

	// Use this for initialization
	void Start () {

		protagonista = GameObject.Find("PROTAGONISTA");
		attivato = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(protagonista != null)
		{
			transform.position = protagonista.transform.position;
			if(!attivato)
			{
				transform.position = new Vector3(transform.position.x,-120,transform.position.z);
			}else
			{
				
				transform.position = new Vector3(transform.position.x,protagonista.transform.position.y,transform.position.z);
			}
		}
	}
}
