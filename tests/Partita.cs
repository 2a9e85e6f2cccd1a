using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh, as the example does, with a PlayerPrefs file of its own.
/// </summary>
public abstract class Partita : IDisposable {

	protected Partita ()
	{
		PlayerPrefs.file = Path.GetTempFileName ();
		generatoreMondo.CAMERA_MODE = 1;
		generatoreMondo.ENEMY_NUMBER = 2;
		generatoreMondo.ENEMY_SPEED = 1;
		generatoreMondo.GAME_DIFFICULTY = 1;
		generatoreMondo.LEVEL = 0;
		generatoreMondo.giocoCaricato = false;
		generatoreMondo.giocoRiesumato = false;
		generatoreMondo.punteggioAggiornato = false;
		statistiche.reset ();
		esegui ("key Space up", "key E up", "key Escape up", "mouse up");
		Programma.avvia ();
	}

	public void Dispose ()
	{
		File.Delete (PlayerPrefs.file);
	}

	protected static void esegui (params string[] comandi)
	{
		foreach (string comando in comandi)
		{
			Programma.esegui (comando);
		}
	}

	// What the program prints while the action runs.
	protected static string stampato (Action azione)
	{
		StringWriter uscita = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (uscita);
		try
		{
			azione ();
		}
		finally
		{
			Console.SetOut (console);
		}
		return uscita.ToString ();
	}

	protected static T[] tutti<T> () where T : Component
	{
		return Object.FindObjectsOfType (typeof(T)).Cast<T> ().ToArray ();
	}

	protected static GameObject eroe { get { return GameObject.Find ("PROTAGONISTA"); } }

	protected static Vector3 salvataggio { get { return GameObject.Find ("PuntoDiSalvataggio(Clone)").transform.position; } }

	protected static string punto (Vector3 p)
	{
		return p.x.ToString ("R") + " " + p.z.ToString ("R");
	}

	protected static void nuovaPartita ()
	{
		esegui ("mainMenu.confermaNuovaPartita", "mainMenu.nuovaPartita", "wait 3.1", "wait 0.1");
		Assert.Equal ("game", Application.loadedLevelName);
	}

	// A level laid out as the test needs.
	protected static void livelloInCorso (Func<bool> adatto = null)
	{
		nuovaPartita ();
		while (adatto != null && !adatto ())
		{
			// What the finished level stored goes with it.
			File.Delete (PlayerPrefs.file);
			PlayerPrefs.file = Path.GetTempFileName ();
			Programma.avvia ();
			nuovaPartita ();
		}
	}

	protected static float aTerra (Vector3 a, Vector3 b)
	{
		return new Vector3 (a.x - b.x, 0, a.z - b.z).magnitude;
	}

	// Holds the mouse button over points at most "passo" ahead, so that each stays in front of the
	// camera (towed captives keep within reach at 5), until the hero stands there or the level
	// is over.
	protected static void cammina (Vector3 meta, float passo = 20)
	{
		for (int i=0; i<60 && !gameLogicController.quadro_finito && aTerra (eroe.transform.position, meta) > 0.5f; i++)
		{
			Vector3 verso = meta - eroe.transform.position;
			verso.y = 0;
			esegui ("mouse " + punto (eroe.transform.position + verso.normalized * Math.Min (passo, verso.magnitude)) + " down", "wait " + passo / 5);
		}
		esegui ("mouse up");
	}

	protected static void raggio ()
	{
		esegui ("mouse " + punto (eroe.transform.position), "key E", "key E up");
	}

	// Walks up close to the target and fires one shot at it.
	protected static void sparaA (GameObject bersaglio)
	{
		Vector3 verso = bersaglio.transform.position - eroe.transform.position;
		verso.y = 0;
		cammina (bersaglio.transform.position - verso.normalized * 2.5f);
		esegui ("mouse " + punto (bersaglio.transform.position), "wait 0.1", "key Space", "key Space up", "wait 0.3");
	}
}
