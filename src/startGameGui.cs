/*
 * Shows the start-of-level screen: on Start it slows time to 0.3 and picks one of seven gameplay
 * tips at random, then on every frame it rewrites its child texts from the level counters held in
 * generatoreMondo and shows the chosen tip. When the fire button is pressed and proceeding is
 * allowed, the tip is replaced with a loading notice if the level is either completed or lost.
 * Destroying the object restores normal time, so the slowdown lasts only as long as this screen
 * exists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class startGameGui : MonoBehaviour {

	private bool puoiProcedere;
	
	/// <summary>
	/// Static, so it is shared by every instance and rebuilt from scratch by each Start call.
	/// </summary>
	public static List<string> messaggi;
	private int indice;
	
	private GameObject buttonFIRE;
	
	
	// Use this for initialization
	void Start () {
		this.puoiProcedere = false;
		
		
		Time.timeScale = 0.3f;
		
		buttonFIRE = GameObject.Find("GUIButtonFire");

		// The integer overload excludes the upper bound, giving 0 to 6, one index per message
		// added below; adding or removing a message needs this bound changed to match.
		indice = UnityEngine.Random.Range(0,7);
		
		 	
		messaggi = new List<string>();
		
		
		messaggi.Add("Mouse move: rotation of the protagonist.\nMouse click: movement of the protagonist.\nSpacebar: gunshot.\nKey 'E': grouping of prisoners near the selected point.\nEscape: exit game.\n\n(You can group only prisoners near the 'Group Point', \nie those who are inside the large colored target.)");
		messaggi.Add("The aim of the game is to save a number of prisoners \nin the maze of each level, and to do this you have to \ngroup them and bring them to a save point placed randomly within the maze.");
		messaggi.Add("The groups of prisoners are scattered randomly \nin the path of each level, and to find them you'll have to \nexplore the maze by seeking help from the map on the top screen.");
		messaggi.Add("Enemy bases are scattered randomly in the path, \nand these bases are colored red.\nThe save point instead is colored blue.");
		messaggi.Add("Each level is a maze that is always different, \nunpredictable and randomly generated, as well as lights and lighting used in the level.\nIn this way the game dynamics are always new.");
		messaggi.Add("The number of levels is infinite, as well as the score that can be achieved. \nAre stored up to 100 high scores and statistics, \nso we challenge everyone to become legends and heroes!");
		messaggi.Add("With the advance of the levels, the game gets bigger, richer and difficult. \nThe number of enemy bases increase with advancing levels, \nas the number of prisoners to be saved.");
		
		
		
		print("indice "+indice);
	}
	
	// Update is called once per frame
	void Update () {
	
		foreach (Transform figlio in transform) {
			if (figlio.name.Contains("Text_level")) {
				// Rebuilt every frame so the counters stay current; for example level 3 with 5 of
				// 8 captives shows "LEVEL 3" and then "Save 5 of 8 captives" on a second line.
				figlio.gameObject.GetComponent<Text>().text="LEVEL "+generatoreMondo.LEVEL+"\nSave "+generatoreMondo.NUMBER_TO_SAVE+" of "+generatoreMondo.CAPTIVES+" captives";
			}
			
			if (figlio.name.Contains("Text_press")) {
				figlio.gameObject.GetComponent<Text>().text=messaggi[indice];
			}
			
			if (figlio.name.Contains("Button_killed")) {
				foreach (Transform figlio_secondo in figlio.transform) {
					if (figlio_secondo.name.Contains("Text")) {
						//si sostituisce il numero_to_save, decrescente visto che ci salviamo i prigionieri
						figlio_secondo.gameObject.GetComponent<Text>().text="To save: "+generatoreMondo.NUMBER_TO_SAVE;
					}
				}
			}
			
			if (figlio.name.Contains("Button_saved")) {
				foreach (Transform figlio_secondo in figlio.transform) {
					if (figlio_secondo.name.Contains("Text")) {
						//si sostituisce la quantità di prigionieri totale
						figlio_secondo.gameObject.GetComponent<Text>().text="Total captives: "+generatoreMondo.CAPTIVES;
					}
				}
			}
		}
		
		
		if (buttonFIRE.GetComponent<GestioneTouchButton>().premuto) { //se è premuto il buttonFIRE...
			if (this.puoiProcedere) { //e se il gioco procede al livello successivo .. 
				
				//si aggiorna il tip
				foreach (Transform figlio in transform) {
					if (figlio.name.Contains("Text_press")) {
						// Each check needs the other flag to be false, so when both flags are set,
						// or neither is, the tip is left as it was.
						if (gameLogicController.level_completed && !gameLogicController.gameOver) {//se il livello è completato.. 
							figlio.gameObject.GetComponent<Text>().text="Loading...";
						}
						if (gameLogicController.gameOver && !gameLogicController.level_completed) {//se hai perso..
							figlio.gameObject.GetComponent<Text>().text="Loading...";
						}
						
					}
				}
			}
		}		
		
	}
	
	void OnDestroy() {
		Time.timeScale = 1f;
	}
}
