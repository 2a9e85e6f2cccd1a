using UnityEngine;

/// <summary>
/// Game scene rules: saves the captives brought to the save point, counting NUMBER_TO_SAVE down,
/// completes the level when it reaches 0, ends the game when an enemy has touched the hero, and
/// quits on Escape.
/// </summary>
public class gameLogicController : MonoBehaviour {

	// Static so that every script reads them; Start clears them, since they outlive a LoadLevel.
	public static bool quadro_finito;
	public static bool gameOver;
	public static bool level_completed;

	private GameObject puntoSalvataggio;
	private soundController suoni;

	void Start () {
		quadro_finito = false;
		gameOver = false;
		level_completed = false;
		suoni = GameObject.Find ("soundController").GetComponent<soundController> ();
	}

	void Update () {

		if (Input.GetKey (KeyCode.Escape))
		{
			Application.Quit ();
		}

		if (quadro_finito)
		{
			return;
		}

		statistiche.time += Time.deltaTime;

		// The save point is placed by generatoreMondo on the hero's start cell.
		if (puntoSalvataggio == null)
		{
			puntoSalvataggio = GameObject.Find ("PuntoDiSalvataggio(Clone)");
		}

		if (puntoSalvataggio != null)
		{
			foreach (prigionieroController prigioniero in FindObjectsOfType (typeof(prigionieroController)))
			{
				Vector3 distanza = prigioniero.transform.position - puntoSalvataggio.transform.position;
				// Inside the save point, which generatoreMondo scales to fill one cell, measured on
				// the ground plane.
				if (new Vector3 (distanza.x, 0, distanza.z).magnitude < puntoSalvataggio.transform.localScale.x / 2)
				{
					generatoreMondo.SAVED ++;
					generatoreMondo.NUMBER_TO_SAVE --;
					statistiche.prisoner_saved ++;
					statistiche.score += 10;
					suoni.suona_saved ();
					ServizioGenerico.creaGUIvolatile (prigioniero.transform.position, Vector3.up*10, "saved!");
					Destroy (prigioniero.gameObject);
				}
			}
		}

		if (generatoreMondo.NUMBER_TO_SAVE <= 0)
		{
			level_completed = true;
			quadro_finito = true;
			statistiche.levels_completed ++;
			suoni.suona_scoreUp ();
			// Records the run in the rankings for the level just completed.
			generatoreMondo.punteggioAggiornato = true;
			generatoreMondo.saveGame ();
			generatoreMondo.LEVEL ++;
			Invoke ("prossimoLivello", 3);
		}
		else if (gameOver)
		{
			quadro_finito = true;
			statistiche.num_game_overs ++;
			generatoreMondo.punteggioAggiornato = true;
			generatoreMondo.saveGame ();
			Invoke ("tornaAlMenu", 3);
		}
	}

	void prossimoLivello () {
		Application.LoadLevel ("game");
	}

	void tornaAlMenu () {
		Application.LoadLevel ("mainMenu");
	}
}
