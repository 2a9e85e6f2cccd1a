using UnityEngine;

/**
 * Inherits from MonoBehaviour the methods Start() and Update(): 
 * - Start() is called at the very beginning of when a game is loaded, before the Update() method
 * - Update() is called at the beginning of each frame of the game
 * public class should have the same name as the file
 * */
public class mattoneController : MonoBehaviour
{
	//Properties
    GameObject obiettivo;//obiettivo

    void Start()
    {
        obiettivo = GameObject.Find ("PROTAGONISTA");
    }

    void Update()
    {
        if (obiettivo != null)
        {
	        // Cubes are shown only within 50 world units of the player (five cells) and hidden
	        // farther away.
	        if (Vector3.Distance(transform.position, obiettivo.transform.position)<50)
			{
				foreach (Transform obj in transform)
				{
					if (obj.name.Equals ("cubo"))
					{
						obj.renderer.enabled = true;
					}
				}
			}
	        else
			{
				foreach (Transform obj in transform)
				{
					if (obj.name.Equals ("cubo"))
					{
						obj.renderer.enabled = false;
					}
				}
			}
        }
    }
}
