/*
 * xUnit tests on the Partita base class start from the main menu scene and press its buttons
 * through esegui commands of the form panel.button, with "wait" steps to let panels move and
 * scenes load. They check the background maze, panel motion and the camera target, new game and
 * continue, the paged rankings, the stats and help panels, the settings and their effect on the
 * next level, quitting, and that PlayerPrefs stored here are read by a second run of the program
 * in its own process. Statistics and level live in static fields that tests set directly before
 * pressing a button.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Partita {

	/// <summary>
	/// 19 by 19 blocks; floors sit below y 0 and their x and z divided by 20 give the cell, so a
	/// floor at x 40, z 60 is "2,3". Every posizioniVuote cell must hold a floor and the two counts
	/// must match.
	/// </summary>
	[Fact]
	public void labirintoDiSfondoConIPavimentiInPosizioniVuote ()
	{
		NavMeshObstacle[] blocchi = tutti<NavMeshObstacle> ();
		Assert.Equal (19 * 19, blocchi.Length);
		HashSet<string> pavimenti = new HashSet<string> (blocchi.Where (b => b.transform.position.y < 0).Select (b => b.transform.position.x / 20 + "," + b.transform.position.z / 20));
		List<int[]> vuote = GameObject.Find ("mainMenu").GetComponent<mainMenu> ().posizioniVuote;
		Assert.Equal (pavimenti.Count, vuote.Count);
		Assert.All (vuote, v => Assert.Contains (v[0] + "," + v[1], pavimenti));
	}

	[Fact]
	public void unPannelloSaleEBackToHomeTorna ()
	{
		esegui ("wait 3", "mainMenu.settings");
		// Precision 0 rounds to whole numbers; mainMenu must be near -30 while settingsMenu has
		// only just reached about 10.
		Assert.Equal (-30, GameObject.Find ("mainMenu").transform.position.y, 0);
		Assert.InRange (GameObject.Find ("settingsMenu").transform.position.y, 10, 10.2f);
		Assert.Contains ("camera follows settingsMenu", Programma.mostra ());

		// Five more seconds bring settingsMenu to rest between 40 and 40.2.
		esegui ("wait 5");
		Assert.InRange (GameObject.Find ("settingsMenu").transform.position.y, 40, 40.2f);
		Assert.Equal (0, GameObject.Find ("settingsMenu").rigidbody.velocity.magnitude);

		// After backToHome and 4 s the settings panel is back at exactly -30 and the camera
		// follows mainMenu again.
		esegui ("settingsMenu.backToHome", "wait 4");
		Assert.Equal (-30, GameObject.Find ("settingsMenu").transform.position.y);
		Assert.InRange (GameObject.Find ("mainMenu").transform.position.y, 30, 30.2f);
		Assert.Contains ("camera follows mainMenu", Programma.mostra ());
	}

	[Fact]
	public void nuovaPartitaAzzeraLeStatisticheECaricaIlGiocoDopoTreSecondi ()
	{
		// Score 50 and LEVEL 6 are set so the reset to 0 and 1 can be seen; 2.8 s after
		// nuovaPartita the stats are reset but mainMenu is still loaded, and by 3.1 s the game
		// scene is.
		statistiche.score = 50;
		generatoreMondo.LEVEL = 6;
		esegui ("mainMenu.confermaNuovaPartita");
		Assert.Contains ("camera follows confirmStartMenu", Programma.mostra ());
		esegui ("mainMenu.nuovaPartita", "wait 2.8");
		Assert.Equal (0, statistiche.score);
		Assert.Equal (1, generatoreMondo.LEVEL);
		Assert.Equal ("mainMenu", Application.loadedLevelName);
		esegui ("wait 0.3");
		Assert.Equal ("game", Application.loadedLevelName);
	}

	[Fact]
	public void continuaRiprendeLivelloEStatisticheSalvati ()
	{
		// continuaPartita restores these: level 3 gives a 12 by 12 grid, and shots come back as
		// 12.
		PlayerPrefs.SetInt ("level", 3);
		PlayerPrefs.SetInt ("score", 70);
		PlayerPrefs.SetInt ("shots", 12);
		esegui ("mainMenu.continuaPartita", "wait 3.2");
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Equal (12 * 12, tutti<NavMeshObstacle> ().Length);
		Assert.Equal (3, statistiche.level);
		Assert.Equal (12, statistiche.shots);
	}

	[Fact]
	public void classificaDeiMiglioriADieciPerPaginaConLaPartitaInRosso ()
	{
		// Record i has level 2, score (i+1)*10 and i in its fourth field, so the best, score 120,
		// shows saved 11. Sorted by score, row 7 holds 50, record 4 at level 2, marked [red] while
		// the current score is 50.
		for (int i=0; i<12; i++)
		{
			PlayerPrefs.SetString ("score" + i, "2|" + (i+1)*10 + "|5|" + i + "|0|0|0|1|1|0|");
		}
		statistiche.level = 3;
		statistiche.score = 50;
		statistiche.prisoner_saved = 4;
		Programma.avvia ();
		esegui ("mainMenu.rankings", "wait 0.1");
		string schermo = Programma.mostra ();
		Assert.Contains ("rankingsMenu/rank0: 1\n", schermo);
		Assert.Contains ("rankingsMenu/score0: 120\n", schermo);
		Assert.Contains ("rankingsMenu/saved0: 11\n", schermo);
		Assert.Contains ("rankingsMenu/score7: 50  [red]", schermo);
		Assert.Contains ("rankingsMenu/level7: 2  [red]", schermo);

		// Page two starts at rank 11 and holds only scores 20 and 10; empty rows show --.
		esegui ("rankingsMenu.next", "wait 0.1");
		schermo = Programma.mostra ();
		Assert.Contains ("rankingsMenu/rank0: 11\n", schermo);
		Assert.Contains ("rankingsMenu/score1: 10\n", schermo);
		Assert.Contains ("rankingsMenu/score2: --", schermo);

		esegui ("rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next", "rankingsMenu.next");
		// After the first next the index is 10; ten more presses stop at 90 rather than 110, and
		// ten prev presses end at 0.
		Assert.Equal (90, popolaClassifica.indice);
		esegui ("rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev", "rankingsMenu.prev");
		Assert.Equal (0, popolaClassifica.indice);
	}

	[Fact]
	public void statisticheMostranoIDieciContatori ()
	{
		// Each counter gets a different value so every label is matched to its own field; time
		// shows as "3.5 seconds".
		statistiche.score = 1;
		statistiche.level = 2;
		statistiche.time = 3.5f;
		statistiche.prisoner_saved = 4;
		statistiche.enemies_killed = 5;
		statistiche.captives_killed = 6;
		statistiche.shots = 7;
		statistiche.levels_started = 8;
		statistiche.levels_completed = 9;
		statistiche.num_game_overs = 10;
		esegui ("mainMenu.stats", "wait 0.1");
		string schermo = Programma.mostra ();
		string[] attesi = { "score1: 1", "level1: 2", "time1: 3.5 seconds", "saved1: 4", "en_killed1: 5", "cap_killed1: 6", "shots1: 7", "started1: 8", "completed1: 9", "gameover1: 10" };
		foreach (string atteso in attesi)
		{
			Assert.Contains ("statisticheMenu/Text_" + atteso + "\n", schermo);
		}
	}

	[Fact]
	public void aiutoSettePagineCicliche ()
	{
		// prevPage from page 1 wraps to 7, three nextPage presses from 7 give 1, 2 and 3, and
		// backToHome resets to 1.
		esegui ("mainMenu.help", "wait 0.1");
		Assert.Contains ("helpMenu/Text_help: Mouse move", Programma.mostra ());
		esegui ("helpMenu.prevPage", "wait 0.1");
		Assert.Equal (7, helpController.pagina);
		Assert.Contains ("helpMenu/Text_help: With the advance of the levels", Programma.mostra ());
		esegui ("helpMenu.nextPage", "helpMenu.nextPage", "helpMenu.nextPage");
		Assert.Equal (3, helpController.pagina);
		esegui ("helpMenu.backToHome");
		Assert.Equal (1, helpController.pagina);
	}

	[Fact]
	public void impostazioniCiclanoEValgonoNelLivelloSeguente ()
	{
		esegui ("mainMenu.settings", "wait 0.1");
		string schermo = Programma.mostra ();
		Assert.Contains ("settingsMenu/Text_camera: Normal\n", schermo);
		Assert.Contains ("settingsMenu/Text_enemy_num: Low\n", schermo);
		// Five camera presses from Normal end on Map; two enemy_number presses bring it back to
		// Low.
		esegui ("settingsMenu.camera", "settingsMenu.camera", "settingsMenu.camera", "settingsMenu.camera", "settingsMenu.camera");
		esegui ("settingsMenu.difficulty", "settingsMenu.enemy_speed", "settingsMenu.enemy_number", "settingsMenu.enemy_number", "wait 0.1");
		schermo = Programma.mostra ();
		Assert.Contains ("settingsMenu/Text_camera: Map\n", schermo);
		Assert.Contains ("settingsMenu/Text_difficult: High\n", schermo);
		Assert.Contains ("settingsMenu/Text_enemy_speed: Slow\n", schermo);
		Assert.Contains ("settingsMenu/Text_enemy_num: Low\n", schermo);

		esegui ("settingsMenu.backToHome");
		// The settings apply to the next level built: Map puts the camera at distance 5 and height
		// 35, High gives NUMBER_TO_SAVE as CAPTIVES / 2 (at least 1), and Slow gives enemy speed 5
		// instead of the 10 seen in the game tests.
		livelloInCorso ();
		SmoothFollow segui = GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ();
		Assert.Equal (5, segui.distance);
		Assert.Equal (35, segui.height);
		Assert.Equal (System.Math.Max (1, generatoreMondo.CAPTIVES / 2), generatoreMondo.NUMBER_TO_SAVE);
		raggio ();
		esegui ("wait 0.2");
		Assert.Equal (5, tutti<nemicoController> ()[0].rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void esciChiudeIlProgramma ()
	{
		// Application.Quit in the stub clears Engine.running, which ends the host's loop.
		esegui ("mainMenu.exit");
		Assert.False (Engine.running);
	}

	// A second run of the program, in its own process, reads what this one stored.
	[Fact]
	public void profiloEClassificaSopravvivonoAlProgramma ()
	{
		// saveGame runs with level 4, score 90 and punteggioAggiornato set.
		generatoreMondo.LEVEL = 4;
		statistiche.level = 4;
		statistiche.score = 90;
		generatoreMondo.punteggioAggiornato = true;
		generatoreMondo.saveGame ();

		// The child runs the assembly holding Programma with dotnet and gets the same PlayerPrefs
		// file through PLAYERPREFS_FILE, which the PlayerPrefs stub reads for its file path.
		ProcessStartInfo avvio = new ProcessStartInfo ("dotnet", typeof(Programma).Assembly.Location);
		avvio.RedirectStandardInput = avvio.RedirectStandardOutput = true;
		avvio.Environment["PLAYERPREFS_FILE"] = PlayerPrefs.file;
		Process programma = Process.Start (avvio);
		// One command per line on standard input, show printing the screen; closing input ends the
		// commands, and ReadToEnd returns once the child closes its output.
		programma.StandardInput.Write ("mainMenu.rankings\nwait 0.1\nshow\nrankingsMenu.backToHome\nmainMenu.continuaPartita\nwait 3.2\nshow\n");
		programma.StandardInput.Close ();
		string uscita = programma.StandardOutput.ReadToEnd ();
		programma.WaitForExit ();
		Assert.Contains ("rankingsMenu/score0: 90", uscita);
		Assert.Contains ("rankingsMenu/level0: 4", uscita);
		// The continue path prints CARICA with the stored level 4 before the level caption
		// appears.
		Assert.Contains ("CARICA level : 4", uscita);
		Assert.Contains ("Text_level: LEVEL ", uscita);
	}
}
