using UnityEngine;

/// <summary>
/// Drives the ranking menu panel: stops its upward slide and pages the score list in steps of ten.
/// </summary>
public class rankingController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The panel rises under its own rigidbody velocity; stopping it above y 40 is what parks
		// it on screen.
		if (this.transform.transform.position.y > 40)
		{
						this.transform.rigidbody.velocity = Vector3.zero;
		}

	}

	public void backToHome()
	{
				// Each return to the main menu gives the "sole" light a random grey between 0.1
				// and 0.5 per channel.
				float defaultColor = UnityEngine.Random.Range (0.1f, 0.5f);

		GameObject sole = GameObject.Find ("sole");

				if(sole != null)
				{
						sole.light.color = new Color (defaultColor, defaultColor, defaultColor);
				}

				GameObject mainMenu = GameObject.Find("mainMenu");
				GameObject rankingsMenu = GameObject.Find("rankingsMenu");
		
				// The main menu restarts from y 10 and rises at 8 units per second, to be stopped
				// by its own controller above y 30.
				mainMenu.transform.position = new Vector3(mainMenu.transform.position.x,10,mainMenu.transform.position.z);
				// The ranking panel is dropped to y -30 and halted so it is out of view and ready
				// to rise again.
				rankingsMenu.transform.position = new Vector3(rankingsMenu.transform.position.x,-30,rankingsMenu.transform.position.z);
		
				mainMenu.rigidbody.velocity = Vector3.up*8;
				rankingsMenu.rigidbody.velocity = Vector3.zero;
		
				GameObject MainCamera = GameObject.Find("Main Camera");
				// The camera jumps to y 3000 and SmoothFollow brings it down toward the main menu,
				// at distance 55 and height 10.
				MainCamera.transform.position = new Vector3(MainCamera.transform.position.x,3000,MainCamera.transform.position.z);
				MainCamera.GetComponent<SmoothFollow>().target = mainMenu.transform;
				MainCamera.GetComponent<SmoothFollow>().distance = 55;
				MainCamera.GetComponent<SmoothFollow>().height = 10;
		
	}

	/// <summary>
	/// Moves to the next page of ten scores, clamped so the page start never passes
	/// SCORES_NUMBER_MAX - 10, the start of the last page of ten.
	/// </summary>
	public void next()
	{
				popolaClassifica.indice += 10;

				if(popolaClassifica.indice > generatoreMondo.SCORES_NUMBER_MAX-10)
				{
						popolaClassifica.indice = generatoreMondo.SCORES_NUMBER_MAX-10;
				}
	}

	/// <summary>
	/// Moves to the previous page of ten, never below the first entry at 0.
	/// </summary>
	public void prev()
	{
				popolaClassifica.indice -= 10;
				if(popolaClassifica.indice < 0)
				{
						popolaClassifica.indice = 0;
				}
	}
}
