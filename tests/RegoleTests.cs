/*
 * Checks the game's rules from the outside: the ranking kept in PlayerPrefs, loading and resuming,
 * enemy makeup at high levels, and what shots, the save point and enemies do to captives. Ranking
 * tests write "score" + index entries directly, pipe-separated with the level first and the score
 * second, then call generatoreMondo or popolaClassifica and read the keys back. Level tests go
 * through the Partita helpers, which drive the program by commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RegoleTests : Partita {

	[Fact]
	public void saveGameOrdinaLaClassificaEAggiungeLaPartitaUnaVolta ()
	{
		// Seeded out of order (scores 9, 100, 20), so the expected result shows the ranking sorted
		// by rising score, with the new 3|50 falling between 20 and 100.
		PlayerPrefs.SetString ("score0", "1|9|0|0|0|0|0|1|0|0|");
		PlayerPrefs.SetString ("score1", "1|100|0|0|0|0|0|1|0|0|");
		PlayerPrefs.SetString ("score2", "2|20|0|0|0|0|0|1|0|0|");
		generatoreMondo.LEVEL = 3;
		statistiche.level = 3;
		statistiche.score = 50;
		generatoreMondo.punteggioAggiornato = true;
		// Called twice to show the game is entered in the ranking only once.
		generatoreMondo.saveGame ();
		generatoreMondo.saveGame ();

		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		Assert.Equal (50, PlayerPrefs.GetInt ("score"));
		// Keeps level and score of slots 0 to 4; an empty slot splits into one empty field and
		// joins back to "".
		string[] classifica = Enumerable.Range (0, 5).Select (i => string.Join ("|", PlayerPrefs.GetString ("score" + i).Split ('|').Take (2))).ToArray ();
		Assert.Equal (new[] { "1|9", "2|20", "3|50", "1|100", "" }, classifica);
	}

	[Fact]
	public void oltreCentoPunteggiRestanoIMigliori ()
	{
		// Fills all hundred slots with scores 10 to 1000, so adding 5000 must push out the lowest
		// score, 10.
		for (int i=0; i<100; i++)
		{
			PlayerPrefs.SetString ("score" + i, "1|" + (i+1)*10 + "|0|0|0|0|0|1|0|0|");
		}
		statistiche.level = 2;
		statistiche.score = 5000;
		generatoreMondo.punteggioAggiornato = true;
		generatoreMondo.saveGame ();
		Assert.StartsWith ("2|5000|", PlayerPrefs.GetString ("score99"));
		Assert.StartsWith ("1|20|", PlayerPrefs.GetString ("score0"));
		Assert.Equal ("", PlayerPrefs.GetString ("score100"));
	}

	[Fact]
	public void unaVoceGuastaNonFermaLaClassifica ()
	{
		// One entry with no fields to parse beside a good one; the counts show loading carries on
		// past it.
		PlayerPrefs.SetString ("score0", "guasta");
		PlayerPrefs.SetString ("score1", "1|30|0|0|0|0|0|1|0|0|");
		generatoreMondo.loadRankings ();
		popolaClassifica.loadRankings ();
		Assert.Equal (2, generatoreMondo.classificaPunti.Count);
		Assert.Equal (2, popolaClassifica.classificaPunti.Count);
	}

	[Fact]
	public void resumeGameLeggeLoSlotOTornaAlPrimoLivello ()
	{
		// Field order read back here: level 5, score 70, time 12.5, shots 40 in the seventh field,
		// game overs 1 in the tenth.
		PlayerPrefs.SetString ("score4", "5|70|12.5|3|2|1|40|6|4|1|");
		generatoreMondo.resumeGame (4);
		Assert.Equal (5, generatoreMondo.LEVEL);
		Assert.Equal (12.5f, statistiche.time);
		Assert.Equal (40, statistiche.shots);
		Assert.Equal (1, statistiche.num_game_overs);

		generatoreMondo.giocoRiesumato = false;
		// A score that is not a number makes resuming fall back to level 1.
		PlayerPrefs.SetString ("score4", "5|settanta|");
		generatoreMondo.resumeGame (4);
		Assert.Equal (1, generatoreMondo.LEVEL);
	}

	[Fact]
	public void loadGameSenzaProfiloIniziaDalPrimoLivello ()
	{
		statistiche.score = 30;
		generatoreMondo.loadGame ();
		Assert.Equal (1, generatoreMondo.LEVEL);
		Assert.Equal (0, statistiche.score);
		Assert.True (generatoreMondo.giocoCaricato);
	}

	[Fact]
	public void nemiciPiuDuriECoviPiuNumerosiNeiLivelliAlti ()
	{
		// At level 40 with the normal enemy setting the level is expected to hold 40 / 2 + 1 = 21
		// enemies.
		PlayerPrefs.SetInt ("level", 40);
		generatoreMondo.ENEMY_NUMBER = generatoreMondo.ENEMY_NUMBER_NORMAL;
		esegui ("mainMenu.continuaPartita", "wait 3.1");
		nemicoController[] nemici = tutti<nemicoController> ();
		Assert.Equal (40 / 2 + 1, nemici.Length);
		Assert.All (nemici, n => Assert.InRange (n.tipoNemico, 1, 5));
		Assert.All (nemici, n => Assert.Equal (n.tipoNemico, n.rigidbody.mass));
		Assert.All (nemici.Where (n => n.tipoNemico == 3), n => Assert.Equal (3, n.transform.localScale.x));
		Assert.Contains (nemici, n => n.tipoNemico >= 4);
	}

	[Fact]
	public void colpiPietrificanoINemiciDalTipoQuattroEUccidonoIPrigionieri ()
	{
		livelloInCorso ();
		nemicoController nemico = tutti<nemicoController> ()[0];
		// Three wounds out of four hits, so the single shot from sparaA is the one that kills.
		nemico.tipoNemico = nemico.numeroColpiPerMorire = 4;
		nemico.ferimenti = 3;
		sparaA (nemico.gameObject);
		Assert.True (nemico.pietrificato);
		Assert.False (nemico.enabled);
		Assert.True (nemico.rigidbody.useGravity);
		// The kill is worth 10 points; the later captive kill must leave this unchanged.
		Assert.Equal (10, statistiche.score);
		Assert.Equal (1, statistiche.enemies_killed);

		// Once the petrified body has fallen out of the way, the nearest captive, so that no
		// other stands in the line of fire.
		esegui ("wait 2");
		sparaA (tutti<prigionieroController> ().OrderBy (p => Vector3.Distance (p.transform.position, eroe.transform.position)).First ().gameObject);
		Assert.Equal (1, statistiche.captives_killed);
		Assert.Equal (10, statistiche.score);
	}

	[Fact]
	public void ilPrigionieroESalvoSoloDentroIlPuntoDiSalvataggio ()
	{
		livelloInCorso ();
		prigionieroController prigioniero = tutti<prigionieroController> ()[0];
		int daSalvare = generatoreMondo.NUMBER_TO_SAVE;
		// Where a group in the next cell stands nearest to the start.
		prigioniero.transform.position = salvataggio + new Vector3 (10 - 10 / 3f, 0, 0);
		esegui ("wait 0.1");
		// Unity's == reports a destroyed object as null, so this tells whether the captive was
		// removed.
		Assert.False (prigioniero == null);
		Assert.Equal (daSalvare, generatoreMondo.NUMBER_TO_SAVE);

		// At 4 units from the save point the captive is expected to be saved and removed.
		prigioniero.transform.position = salvataggio + new Vector3 (4, 0, 0);
		esegui ("wait 0.1");
		Assert.True (prigioniero == null);
		Assert.Equal (daSalvare - 1, generatoreMondo.NUMBER_TO_SAVE);
	}

	[Fact]
	public void ilNemicoUccideIlPrigionieroCheTocca ()
	{
		livelloInCorso ();
		nemicoController nemico = tutti<nemicoController> ()[0];
		prigionieroController prigioniero = tutti<prigionieroController> ()[0];
		// Placed 1 unit from the enemy, close enough to touch within one short wait.
		prigioniero.transform.position = nemico.transform.position + new Vector3 (1, 0, 0);
		esegui ("wait 0.1");
		Assert.True (prigioniero == null);
		Assert.False (nemico == null);
	}
}
