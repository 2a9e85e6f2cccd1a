/*
 * xUnit tests on the Partita base class build a game level and drive it through text commands
 * given to esegui, such as "wait 0.2" to let game time pass or "mouse" with a point, then check
 * scene objects, the static state in statistiche, generatoreMondo and gameLogicController, the
 * screen text from Programma.mostra, printed sound lines and stored PlayerPrefs. Most tests start
 * with livelloInCorso, some with a condition on the generated layout, and call helpers such as
 * cammina, raggio and sparaA between checks.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GiocoTests : Partita {

	/// <summary>
	/// Level 1 expects a 10 by 10 grid of NavMeshObstacle blocks; the other tests expect 11 by 11
	/// on level 2 and 12 by 12 on level 3, one more per side each level.
	/// </summary>
	[Fact]
	public void livelloCostruitoConEroeSalvataggioPrigionieriECovi ()
	{
		livelloInCorso ();
		Assert.Equal (10 * 10, tutti<NavMeshObstacle> ().Length);
		Assert.Equal (0, aTerra (eroe.transform.position, salvataggio));
		Assert.InRange (tutti<prigionieroController> ().Length, 1, 9);
		Assert.Equal (generatoreMondo.CAPTIVES, tutti<prigionieroController> ().Length);
		Assert.Single (tutti<nemicoController> ());
		// Integer division: 2 captives give 2 / 3 = 0, raised to 1 by Math.Max, while 9 give 3;
		// with difficulty High the menu tests expect CAPTIVES / 2 instead.
		Assert.Equal (Math.Max (1, generatoreMondo.CAPTIVES / 3), generatoreMondo.NUMBER_TO_SAVE);
		// 15 is the distance under the default camera setting; the Map setting gives 5 in the menu
		// tests.
		Assert.Equal (15, GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ().distance);
		string schermo = Programma.mostra ();
		// mostra writes each element as path, colon and text; a line break inside a text is
		// followed by four spaces, as in this caption.
		Assert.Contains ("startGameGui/Text_level: LEVEL 1\n    Save " + generatoreMondo.NUMBER_TO_SAVE + " of " + generatoreMondo.CAPTIVES + " captives", schermo);
		Assert.Contains ("startGameGui/Button_killed/Text: To save: " + generatoreMondo.NUMBER_TO_SAVE, schermo);
		Assert.Contains ("startGameGui/Button_saved/Text: Total captives: " + generatoreMondo.CAPTIVES, schermo);
		// Passes if the first line of at least one messaggi string appears after Text_press.
		Assert.Contains (startGameGui.messaggi, m => schermo.Contains ("Text_press: " + m.Split ('\n')[0]));
	}

	/// <summary>
	/// Pointing 7 units toward negative z turns the hero and places obiettivo_camminata at that
	/// spot, yet the hero has not moved after 0.2 s; only cammina then brings it there.
	/// </summary>
	[Fact]
	public void eroeSiGiraVersoIlMouseECamminaColTasto ()
	{
		livelloInCorso ();
		Vector3 partenza = eroe.transform.position;
		Vector3 meta = partenza + new Vector3 (0, 0, -7);
		esegui ("mouse " + punto (meta), "wait 0.2");
		// The third argument rounds both sides to 3 decimals, so the hero's forward must point
		// almost exactly along negative z.
		Assert.Equal (-1, (eroe.transform.rotation * Vector3.forward).z, 3);
		Assert.Equal (0, aTerra (GameObject.Find ("obiettivo_camminata").transform.position, meta), 2);
		Assert.Equal (0, aTerra (eroe.transform.position, partenza), 3);
		cammina (meta);
		Assert.InRange (aTerra (eroe.transform.position, meta), 0, 0.5f);
	}

	/// <summary>
	/// The enemy is shot first; the first raggio call starts the pull on the nearby captive and the
	/// second, 0.6 s later, ends it.
	/// </summary>
	[Fact]
	public void raggioTrainaIPrigionieriVicinieLiLasciaAndare ()
	{
		// Captives far from home, so that towing them saves none.
		livelloInCorso (() => Vector3.Distance (tutti<prigionieroController> ()[0].transform.position, salvataggio) > 40);
		sparaA (tutti<nemicoController> ()[0].gameObject);
		prigionieroController prigioniero = tutti<prigionieroController> ()[0];
		cammina (prigioniero.transform.position + new Vector3 (8, 0, 0));
		raggio ();
		esegui ("wait 0.1");
		Assert.True (GameObject.Find ("obiettivo_prigionieri").GetComponent<obiettivoPrigionieriController> ().attivato);
		Vector3 verso = eroe.transform.position - prigioniero.transform.position;
		// A positive dot product only means the captive's velocity has a part toward the hero.
		Assert.True (Vector3.Dot (prigioniero.rigidbody.velocity, verso) > 0);
		Assert.True (prigioniero.GetComponent<LineRenderer> ().enabled);

		esegui ("wait 0.5");
		raggio ();
		esegui ("wait 0.1");
		Assert.False (GameObject.Find ("obiettivo_prigionieri").GetComponent<obiettivoPrigionieriController> ().attivato);
		Assert.False (prigioniero.GetComponent<LineRenderer> ().enabled);
		// After release the captive keeps moving at speed 10 rather than stopping.
		Assert.Equal (10, prigioniero.rigidbody.velocity.magnitude, 3);
	}

	/// <summary>
	/// One kill is worth 10 points; 1 to 5 shots are accepted. stampato collects the printed
	/// output, where each sound shows as "[sound]" and its name.
	/// </summary>
	[Fact]
	public void sparoUccideIlNemico ()
	{
		livelloInCorso ();
		string uscita = stampato (() => sparaA (tutti<nemicoController> ()[0].gameObject));
		Assert.Empty (tutti<nemicoController> ());
		Assert.Equal (10, statistiche.score);
		Assert.Equal (1, statistiche.enemies_killed);
		Assert.InRange (statistiche.shots, 1, 5);
		Assert.Contains ("[sound] sparo", uscita);
		Assert.Contains ("[sound] esplosioneNemico", uscita);
	}

	/// <summary>
	/// After 1.5 s with raggio on, the unit velocity matches the unit direction to the hero to 3
	/// decimals, at speed 10; after the second call it points back to the starting spot.
	/// </summary>
	[Fact]
	public void nemicoInsegueColRaggioETornaAlCovoSenza ()
	{
		// The covo too far for the enemy to reach the hero, the captives too far to be towed home.
		livelloInCorso (() => Vector3.Distance (tutti<nemicoController> ()[0].transform.position, eroe.transform.position) > 25
		                && tutti<prigionieroController> ().All (p => Vector3.Distance (p.transform.position, eroe.transform.position) > 40));
		nemicoController nemico = tutti<nemicoController> ()[0];
		Vector3 covo = nemico.transform.position;
		raggio ();
		esegui ("wait 1.5");
		Vector3 versoEroe = eroe.transform.position - nemico.transform.position;
		Assert.Equal (1, Vector3.Dot (nemico.rigidbody.velocity.normalized, versoEroe.normalized), 3);
		Assert.Equal (10, nemico.rigidbody.velocity.magnitude, 3);

		raggio ();
		esegui ("wait 0.1");
		Vector3 versoCovo = covo - nemico.transform.position;
		Assert.Equal (1, Vector3.Dot (nemico.rigidbody.velocity.normalized, versoCovo.normalized), 3);
	}

	[Fact]
	public void prigionieriPortatiAlSalvataggioCompletanoIlLivello ()
	{
		livelloInCorso ();
		sparaA (tutti<nemicoController> ()[0].gameObject);
		// Read while level 1 is still running, before the next level is built.
		int daSalvare = generatoreMondo.NUMBER_TO_SAVE;
		cammina (tutti<prigionieroController> ()[0].transform.position);
		raggio ();
		cammina (salvataggio, 5);
		// At most 20 waits of 0.5 s, 10 s of game time, stopping once level_completed is set.
		for (int i=0; i<20 && !gameLogicController.level_completed; i++)
		{
			esegui ("wait 0.5");
		}
		Assert.Equal (1, statistiche.levels_completed);
		Assert.InRange (statistiche.prisoner_saved, daSalvare, 9);
		// Saving more than needed gives a negative count: 3 to save and 4 saved give "To save:
		// -1".
		Assert.Contains ("To save: " + (daSalvare - statistiche.prisoner_saved) + "\n", Programma.mostra ());
		// Records are |-separated and start with level and score.
		Assert.StartsWith ("1|" + statistiche.score + "|", PlayerPrefs.GetString ("score0"));

		// 3.1 s after completion level 2 is built with 11 by 11 blocks and stored as the
		// PlayerPrefs level.
		esegui ("wait 3.1");
		Assert.Equal (2, statistiche.level);
		Assert.Equal (11 * 11, tutti<NavMeshObstacle> ().Length);
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void nemicoCheToccaLEroeRiportaAlMenu ()
	{
		livelloInCorso ();
		// Set so the stored record can be checked as "1|50|".
		statistiche.score = 50;
		cammina (tutti<nemicoController> ()[0].transform.position);
		// Already set when cammina returns, before any further wait.
		Assert.True (gameLogicController.gameOver);
		esegui ("wait 3.1");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("num_game_overs"));
		Assert.StartsWith ("1|50|", PlayerPrefs.GetString ("score0"));
		esegui ("mainMenu.stats", "wait 0.1");
		Assert.Contains ("statisticheMenu/Text_gameover1: 1\n", Programma.mostra ());
	}

	[Fact]
	public void muriLontaniNascostiSalvataggioOndeggiaMusica ()
	{
		string uscita = stampato (() => livelloInCorso ());
		Assert.Matches (@"\[sound\] musica[1-5] \(loop\)", uscita);
		foreach (mattoneController muro in tutti<mattoneController> ())
		{
			bool vicino = Vector3.Distance (muro.transform.position, eroe.transform.position) < 50;
			// Single throws unless a wall has exactly one child; that child's renderer is on only
			// within 50 units of the hero.
			Assert.Equal (vicino, muro.transform.Cast<Transform> ().Single ().renderer.enabled);
		}
		Transform punto = GameObject.Find ("PuntoDiSalvataggio(Clone)").transform;
		Vector3 prima = punto.localScale;
		esegui ("wait 0.5");
		// Half a second later both the x and y scale of the saving point differ from before.
		Assert.NotEqual (prima.x, punto.localScale.x);
		Assert.NotEqual (prima.y, punto.localScale.y);
	}
}
