/*
 * Start fills seven help pages. Each frame, Update writes page helpController.pagina into every
 * child whose name contains "Text_help". The page number is 1-based, so it must stay between 1 and
 * 7.
 */
using UnityEngine;
using System.Collections.Generic;

public class popolaHelp : MonoBehaviour {

	/// <summary>
	/// Static, so the page list is replaced each time any instance starts.
	/// </summary>
	public static List<string> messaggi;

	void Start () {
				
		messaggi = new List<string>();
		
		messaggi.Add ("Mouse move: rotation of the protagonist.\nMouse click: movement of the protagonist.\nSpacebar: gunshot.\nKey 'E': enable/disable the ‘group point’"+
		              "\n(grouping of prisoners near the main character).\nEscape: exit game.\n\n(You can group only prisoners near the 'Group Point', \n"+
		              "ie those who are inside the large colored target.)");
		
		messaggi.Add ("The aim of the game is to save a number of prisoners \nin the maze of each level, and to do this you have to \ngroup them and bring them to a save point placed randomly within the maze.");
		
		messaggi.Add ("The groups of prisoners are scattered randomly \nin the path of each level, and to find them you'll have to \nexplore " 
		              +"the maze by seeking help from the map on the top screen.");
		
		messaggi.Add ("Enemy bases are scattered randomly in the path, \nand these bases are colored red.\nThe save point instead is colored blue.");
		
		messaggi.Add ("Each level is a maze that is always different, \nunpredictable and randomly generated, as well as lights and lighting used in the level.\nIn this way the game dynamics are always new.");

		messaggi.Add ("The number of levels is infinite, as well as the score that can be achieved. \nAre stored up to 100 high scores and statistics, \nso we challenge everyone to become legends and heroes!");
		
		messaggi.Add ("With the advance of the levels, the game gets bigger, richer and difficult. \nThe number of enemy bases increase with advancing levels, \nas the number of prisoners to be saved.");

		print (messaggi [0]);
						
	}
	

	void Update () {
	
		foreach (Transform child in transform){	
			
			
			if(child.name.Contains("Text_help")){
				
				child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.yellow;
				child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
				// pagina 1 shows messaggi[0]. A pagina of 0 or above 7 throws
				// ArgumentOutOfRangeException in every frame's Update.
				child.gameObject.GetComponent<UnityEngine.UI.Text>().text=messaggi[helpController.pagina-1];
				
			}
				
		}


	}

}
