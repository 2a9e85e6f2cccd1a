using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the Unity host's part: builds the scenes, runs the frames, turns typed commands into
/// clicks, keys and mouse, and prints what the screen would show.
/// </summary>
public static class Programma {

	static bool registrato;
	static bool mouseSulTerreno;
	static Vector3 puntoMouse;

	public static void Main ()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		avvia ();
		string riga;
		while (Engine.running && (riga = Console.ReadLine ()) != null)
		{
			string risposta = esegui (riga);
			if (risposta.Length > 0)
			{
				Console.WriteLine (risposta.TrimEnd ());
			}
		}
	}

	/// <summary>
	/// Loads the main menu scene and runs its first frame.
	/// </summary>
	public static void avvia ()
	{
		if (!registrato)
		{
			Scene.registraRisorse ();
			Engine.sceneBuilder = Scene.costruisci;
			registrato = true;
		}
		Engine.running = true;
		Application.LoadLevel ("mainMenu");
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>
	/// Runs one typed command and gives back what it shows; input commands are followed by one
	/// frame.
	/// </summary>
	public static string esegui (string comando)
	{
		string[] parole = comando.Trim ().Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (parole.Length == 0)
		{
			return "";
		}
		switch (parole[0])
		{
		case "show":
			return mostra ();
		case "wait":
			aspetta (float.Parse (parole[1], CultureInfo.InvariantCulture));
			return "";
		case "key":
			Input.SetKey ((KeyCode)Enum.Parse (typeof(KeyCode), parole[1], true), parole.Length < 3 || parole[2] != "up");
			break;
		case "mouse":
			if (parole[1] == "up")
			{
				Input.SetMouseButton (false);
			}
			else
			{
				mouseSulTerreno = true;
				puntoMouse = new Vector3 (float.Parse (parole[1], CultureInfo.InvariantCulture), 0, float.Parse (parole[2], CultureInfo.InvariantCulture));
				Input.SetMouseButton (parole.Length > 3 && parole[3] == "down");
			}
			break;
		default:
			string risposta = clicca (parole[0]);
			if (risposta != null)
			{
				return risposta;
			}
			break;
		}
		aspetta (0);
		return "";
	}

	// A UI button: the public method on a script of the named object.
	static string clicca (string bottone)
	{
		int punto = bottone.LastIndexOf ('.');
		GameObject oggetto = punto > 0 ? GameObject.Find (bottone.Substring (0, punto)) : null;
		if (oggetto != null)
		{
			foreach (MonoBehaviour script in oggetto.GetComponents<MonoBehaviour> ())
			{
				System.Reflection.MethodInfo metodo = script.GetType ().GetMethod (bottone.Substring (punto + 1), Type.EmptyTypes);
				if (metodo != null)
				{
					metodo.Invoke (script, null);
					return null;
				}
			}
		}
		return "no button " + bottone;
	}

	// Runs frames for that much game time, at least one; the mouse stays over its ground point.
	static void aspetta (float secondi)
	{
		float fine = Time.time + secondi;
		do
		{
			if (mouseSulTerreno && Camera.main != null)
			{
				Input.mousePosition = Camera.main.WorldToScreenPoint (puntoMouse);
			}
			Engine.Frame ();
		}
		while (Engine.running && Time.time < fine);
	}

	static string percorso (Transform t)
	{
		return t.parent == null ? t.name : percorso (t.parent) + "/" + t.name;
	}

	/// <summary>
	/// The screen: panels, camera target, the texts in view and, in the game, a top view of the
	/// level, one character a 10-unit cell.
	/// </summary>
	public static string mostra ()
	{
		StringBuilder schermo = new StringBuilder ();
		schermo.AppendLine ("scene " + Application.loadedLevelName + ", time " + Time.time.ToString ("F1"));
		foreach (string nome in Scene.pannelli)
		{
			GameObject pannello = GameObject.Find (nome);
			if (pannello != null)
			{
				schermo.AppendLine ("panel " + nome + " y " + pannello.transform.position.y.ToString ("F1"));
			}
		}
		SmoothFollow segui = GameObject.Find ("Main Camera").GetComponent<SmoothFollow> ();
		schermo.AppendLine ("camera follows " + (segui.target == null ? "nothing" : segui.target.name) + " at distance " + segui.distance + ", height " + segui.height);
		foreach (Text testo in Object.FindObjectsOfType (typeof(Text)))
		{
			Transform radice = testo.transform;
			while (radice.parent != null)
			{
				radice = radice.parent;
			}
			// Panels parked below the view are not on screen.
			if (radice.position.y > -20)
			{
				schermo.AppendLine (percorso (testo.transform) + ": " + testo.text.Replace ("\n", "\n    ") + (testo.color == Color.red ? "  [red]" : ""));
			}
		}
		// The backdrop maze of the menu has 20-unit cells.
		schermo.Append (mappa (GameObject.Find ("generatoreMondo") != null ? 10 : 20));
		return schermo.ToString ();
	}

	static string mappa (float lato)
	{
		Dictionary<long, char> celle = new Dictionary<long, char> ();
		int larghezza = 0, altezza = 0;
		foreach (NavMeshObstacle blocco in Object.FindObjectsOfType (typeof(NavMeshObstacle)))
		{
			Vector3 p = blocco.transform.position;
			// Walls stand on the ground, floor tiles lie just below it.
			segna (celle, p, p.y >= 0 ? '#' : '.', lato);
			larghezza = Math.Max (larghezza, cella (p.x, lato) + 1);
			altezza = Math.Max (altezza, cella (p.z, lato) + 1);
		}
		StringBuilder elenco = new StringBuilder ();
		GameObject eroe = GameObject.Find ("PROTAGONISTA");
		GameObject punto = GameObject.Find ("PuntoDiSalvataggio(Clone)");
		if (punto != null)
		{
			segna (celle, punto.transform.position, 'S', lato);
			elenco.AppendLine ("S save point " + aTerra (punto.transform.position));
		}
		foreach (prigionieroController p in Object.FindObjectsOfType (typeof(prigionieroController)))
		{
			segna (celle, p.transform.position, 'p', lato);
			elenco.AppendLine ("p captive " + aTerra (p.transform.position));
		}
		foreach (nemicoController n in Object.FindObjectsOfType (typeof(nemicoController)))
		{
			segna (celle, n.transform.position, 'N', lato);
			elenco.AppendLine ("N enemy " + aTerra (n.transform.position) + (n.pietrificato ? " petrified" : ""));
		}
		if (eroe != null)
		{
			segna (celle, eroe.transform.position, '@', lato);
			elenco.AppendLine ("@ hero " + aTerra (eroe.transform.position));
		}

		StringBuilder vista = new StringBuilder ();
		for (int z=altezza-1; z>=0; z--)
		{
			vista.Append ((z*lato).ToString ().PadLeft (4) + " ");
			for (int x=0; x<larghezza; x++)
			{
				char c;
				vista.Append (celle.TryGetValue (x * 1000L + z, out c) ? c : ' ');
			}
			vista.AppendLine ();
		}
		vista.AppendLine ("     x from 0, " + lato + " a cell; z down the left");
		return vista.ToString () + elenco.ToString ();
	}

	static int cella (float v, float lato)
	{
		return (int)Math.Round (v / lato);
	}

	static void segna (Dictionary<long, char> celle, Vector3 p, char c, float lato)
	{
		celle[cella (p.x, lato) * 1000L + cella (p.z, lato)] = c;
	}

	static string aTerra (Vector3 p)
	{
		return "x " + p.x.ToString ("F1") + " z " + p.z.ToString ("F1");
	}
}
