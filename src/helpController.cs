using UnityEngine;
using UnityEngine.UI;

/**
 * Inherits from MonoBehaviour the methods Start() and Update(): 
 * - Start() is called at the very beginning of when a game is loaded, before the Update() method
 * - Update() is called at the beginning of each frame of the game
 * public class should have the same name as the file
 * */
public class helpController : MonoBehaviour
{
	public static int pagina;
	/// <summary>
	/// Pages run from 1 to MAX_PAGES; both are static, so every help panel shares the same page.
	/// </summary>
	public static int MAX_PAGES;
	//Methods
    void Start()
    {
		pagina = 1;
		MAX_PAGES = 7;
    }
    void Update()
    {
		// The help panel stops higher than the other panels, at y = 40.
		if (transform.transform.position.y > 40)
		{
			transform.rigidbody.velocity = Vector3.zero;
		}
    }
	
	public void nextPage()
	{
		pagina ++;
		// Paging wraps in both directions: past 7 back to 1, below 1 to 7.
		if (pagina > MAX_PAGES)
		{
			pagina = 1;
		}
		print ("help = " + pagina);
	}
	
	public void prevPage()
	{
		pagina --;
		if (pagina < 1)
		{
			pagina = MAX_PAGES;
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
		GameObject helpMenu = GameObject.Find("helpMenu");
		mainMenu.transform.position = new Vector3(mainMenu.transform.position.x, 10, mainMenu.transform.position.z);
		helpMenu.transform.position = new Vector3(helpMenu.transform.position.x, -30, helpMenu.transform.position.z);
		
		mainMenu.rigidbody.velocity = Vector3.up * 8;
		helpMenu.rigidbody.velocity = Vector3.zero;
		
		
		GameObject cam = GameObject.Find ("Main Camera");
		cam.transform.position = new Vector3 (cam.transform.position.x, 3000, cam.transform.position.z);
		cam.GetComponent<SmoothFollow>().target = mainMenu.transform;
		cam.GetComponent<SmoothFollow>().distance = 55;
		cam.GetComponent<SmoothFollow>().height = 10;
		
		// Reopening help always starts on the first page.
		pagina = 1;
	}
}
