/*
 * Builds the game's content in code. registraRisorse stores textures, materials and prefabs under
 * the resource paths that scripts ask for, and runs once because Programma.avvia guards it.
 * costruisci is what Engine.Frame calls, with the level name, whenever a level load is due. It
 * always adds a sun and the main camera, then builds the menu panels or the game objects and
 * points the camera's SmoothFollow at the main menu or at the hero. Every object is made through
 * Oggetto, so parent, local position and component order come from its arguments.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes and the prefabs, built in code as the Unity editor would hold them; textures and
/// audio clips are blank placeholders.
/// </summary>
public static class Scene {

	/// <summary>
	/// The order sets each panel's x, which is index times 60; settingsMenu, index 7, sits at x
	/// 420. Programma.mostra lists panels in this same order.
	/// </summary>
	public static readonly string[] pannelli = { "mainMenu", "confirmStartMenu", "startGameMenu", "rankingsMenu", "statisticheMenu", "helpMenu", "aboutMenu", "settingsMenu" };

	/// <summary>
	/// The parent is set before localPosition, so the position is taken relative to padre, or as a
	/// world position when padre is null. Components are added in the order given.
	/// </summary>
	static GameObject Oggetto (string nome, Transform padre, Vector3 posizione, params Type[] componenti)
	{
		GameObject oggetto = new GameObject (nome);
		oggetto.transform.parent = padre;
		oggetto.transform.localPosition = posizione;
		foreach (Type tipo in componenti)
		{
			oggetto.AddComponent (tipo);
		}
		return oggetto;
	}

	/// <summary>
	/// Each name becomes a Text child at the parent's origin, so Programma.mostra prints it by its
	/// path, such as rankingsMenu/rank0.
	/// </summary>
	static void Testi (GameObject padre, params string[] nomi)
	{
		foreach (string nome in nomi)
		{
			Oggetto (nome, padre.transform, Vector3.zero, typeof(Text));
		}
	}

	// Moved by its own velocity, with no gravity: panels, the hero, captives, shots.
	static Rigidbody Corpo (GameObject oggetto, bool cinematico)
	{
		Rigidbody corpo = oggetto.AddComponent<Rigidbody> ();
		corpo.useGravity = false;
		// Engine moves only non-kinematic bodies, and only their colliders start collision checks;
		// a kinematic body is touched only from the other side of a pair.
		corpo.isKinematic = cinematico;
		return corpo;
	}

	static GameObject Prefab (string percorso, GameObject oggetto)
	{
		Resources.Add (percorso, oggetto);
		return oggetto;
	}

	public static void registraRisorse ()
	{
		Resources.Add ("images/pavimento", new Texture ("pavimento"));
		// Runs for i 1 to 5: five floor textures, five map textures and five wall prefabs,
		// prefabs/muri/muro1 to muro5. NavMeshObstacle is what Programma.mappa draws as walls and
		// floor.
		for (int i=1; i<=5; i++)
		{
			Resources.Add ("images/pavimenti/pavimento" + i, new Texture ("pavimento" + i));
			Resources.Add ("images/pavimenti/pavimentoMappa" + i, new Texture ("pavimentoMappa" + i));

			GameObject muro = Oggetto ("muro" + i, null, Vector3.zero, typeof(Collider), typeof(NavMeshObstacle), typeof(mattoneController));
			Oggetto ("cubo", muro.transform, Vector3.zero, typeof(Renderer));
			Prefab ("prefabs/muri/muro" + i, muro);
		}
		Resources.Add ("materials/nemico", new Material ("nemico"));
		Resources.Add ("materials/prigioniero", new Material ("prigioniero"));

		GameObject prigioniero = Oggetto ("prigioniero", null, Vector3.zero, typeof(Renderer), typeof(LineRenderer), typeof(Collider));
		Corpo (prigioniero, false);
		prigioniero.AddComponent<prigionieroController> ().distanzaAggancio = 30;
		Prefab ("prefabs/prigioniero", prigioniero);

		// The lair has no collider, since its name holds "nemico" too.
		GameObject covo = Oggetto ("covoNemico", null, Vector3.zero, typeof(Renderer));
		covo.renderer.material.SetColor ("_Color", Color.red);
		// The enemy is a child of the lair. With scale 2 its box is 2 units wide, so a 0.5 shot
		// overlaps it when the centres are closer than (2+0.5)/2 = 1.25 on every axis.
		GameObject nemico = Oggetto ("nemico", covo.transform, Vector3.zero, typeof(Renderer), typeof(Collider), typeof(Light));
		nemico.transform.localScale = new Vector3 (2, 2, 2);
		Corpo (nemico, true);
		nemico.AddComponent<nemicoController> ();
		Prefab ("prefabs/covoNemico", covo);

		GameObject punto = Oggetto ("PuntoDiSalvataggio", null, Vector3.zero, typeof(Renderer), typeof(Light));
		punto.renderer.material.SetColor ("_Color", Color.blue);
		ondeggia onda = punto.AddComponent<ondeggia> ();
		onda.velocity = 2;
		onda.grandezzaAggiunta = 2;
		onda.cambiaX = onda.cambiaY = onda.cambiaZ = true;
		Prefab ("prefabs/PuntoDiSalvataggio", punto);

		// Not made with Corpo, so the Rigidbody keeps useGravity true and Engine pulls the
		// fragments down. The 0.3 scale sets both their size and their collision box.
		GameObject frammento = Oggetto ("frammentoEsplosione", null, Vector3.zero, typeof(Renderer), typeof(Rigidbody));
		frammento.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
		Prefab ("prefabs/frammentoEsplosione", frammento);

		GameObject sparo = Oggetto ("sparoGenerico", null, Vector3.zero, typeof(Renderer), typeof(Collider));
		sparo.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		Corpo (sparo, false);
		sparo.AddComponent<sparoGenericoController> ();
		Prefab ("prefabs/sparoGenerico", sparo);
	}

	/// <summary>
	/// Any name other than "game" builds the menu. Engine has already destroyed the previous root
	/// objects before calling this.
	/// </summary>
	public static void costruisci (string nome)
	{
		Oggetto ("sole", null, new Vector3 (0, 100, 0), typeof(Light));
		GameObject camera = Oggetto ("Main Camera", null, new Vector3 (0, 50, -60), typeof(Camera), typeof(SmoothFollow));
		if (nome == "game")
		{
			costruisciGioco (camera.GetComponent<SmoothFollow> ());
		}
		else
		{
			costruisciMenu (camera.GetComponent<SmoothFollow> ());
		}
	}

	static void costruisciMenu (SmoothFollow segui)
	{
		for (int i=0; i<pannelli.Length; i++)
		{
			// mainMenu stands at y 10 and every other panel at y -30, such as rankingsMenu at
			// (180, -30, -80). Below -20, Programma.mostra leaves their texts off the screen. The
			// bodies let a velocity set on a panel move it.
			GameObject pannello = Oggetto (pannelli[i], null, new Vector3 (i*60, i == 0 ? 10 : -30, -80));
			Corpo (pannello, false);
		}
		// Find relies on the panel names being unique in the scene built above.
		GameObject menu = GameObject.Find ("mainMenu");
		menu.AddComponent<mainMenu> ();
		menu.AddComponent<mainMenuController> ();
		GameObject.Find ("confirmStartMenu").AddComponent<confermaStartController> ();
		GameObject.Find ("startGameMenu").AddComponent<startGameController> ();
		GameObject.Find ("aboutMenu").AddComponent<aboutController> ();

		GameObject classifica = GameObject.Find ("rankingsMenu");
		classifica.AddComponent<rankingController> ();
		classifica.AddComponent<popolaClassifica> ();
		// Ten rows of four texts, 40 Text children from rank0 to saved9.
		for (int i=0; i<10; i++)
		{
			Testi (classifica, "rank" + i, "score" + i, "level" + i, "saved" + i);
		}

		GameObject stats = GameObject.Find ("statisticheMenu");
		stats.AddComponent<statisticheController> ();
		stats.AddComponent<popolaStats> ();
		Testi (stats, "Text_score1", "Text_level1", "Text_time1", "Text_saved1", "Text_en_killed1", "Text_cap_killed1", "Text_shots1", "Text_started1", "Text_completed1", "Text_gameover1");

		GameObject help = GameObject.Find ("helpMenu");
		help.AddComponent<helpController> ();
		help.AddComponent<popolaHelp> ();
		Testi (help, "Text_help");

		GameObject setting = GameObject.Find ("settingsMenu");
		setting.AddComponent<settingController> ();
		setting.AddComponent<popolaSetting> ();
		Testi (setting, "Text_camera", "Text_difficult", "Text_enemy_num", "Text_enemy_speed");

		// Programma.mostra prints this target, distance and height.
		segui.target = menu.transform;
		segui.distance = 55;
		segui.height = 10;
	}

	static void costruisciGioco (SmoothFollow segui)
	{
		// Programma.aspetta moves the mouse over a ground point, which this object reads. The two
		// buttons answer to Space and E.
		Oggetto ("movimento_protagonista", null, Vector3.zero, typeof(GestioneMovimentiBersaglio));
		Oggetto ("GUIButtonFire", null, Vector3.zero, typeof(GestioneTouchButton)).GetComponent<GestioneTouchButton> ().tasto = KeyCode.Space;
		Oggetto ("GUIButtonDirection", null, Vector3.zero, typeof(GestioneTouchButton)).GetComponent<GestioneTouchButton> ().tasto = KeyCode.E;

		// gameLogicController.Start finds this object by the name "soundController", so the name
		// must stay as it is.
		GameObject suoni = Oggetto ("soundController", null, Vector3.zero, typeof(AudioSource));
		soundController suono = suoni.AddComponent<soundController> ();
		suono.musicaSottofondoGame = new AudioClip[5];
		for (int i=0; i<5; i++)
		{
			// Clips musica1 to musica5, one per array slot.
			suono.musicaSottofondoGame[i] = new AudioClip ("musica" + (i+1));
		}
		suono.sparo = new AudioClip ("sparo");
		suono.esplosioneNemico = new AudioClip ("esplosioneNemico");
		suono.collisioneSparo = new AudioClip ("collisioneSparo");
		suono.saved = new AudioClip ("saved");
		suono.suonoScore = new AudioClip ("suonoScore");

		Oggetto ("obiettivo_camminata", null, Vector3.zero, typeof(Renderer), typeof(Light));
		GameObject obiettivo = Oggetto ("obiettivo_prigionieri", null, Vector3.zero, typeof(Renderer), typeof(Light), typeof(obiettivoPrigionieriController));
		obiettivo.renderer.enabled = false;

		// The hero starts 2 units above the ground with a non-kinematic body. cannone and mirino
		// sit 1.5 and 3 units ahead along its local z.
		GameObject protagonista = Oggetto ("PROTAGONISTA", null, new Vector3 (0, 2, 0), typeof(Renderer), typeof(Collider));
		Corpo (protagonista, false);
		protagonista.AddComponent<protagonistaController> ().distanzaAggancio = 20;
		Oggetto ("cannone", protagonista.transform, new Vector3 (0, 0, 1.5f));
		Oggetto ("mirino", protagonista.transform, new Vector3 (0, 0, 3));
		segui.target = protagonista.transform;

		// Programma.mostra checks for this name to draw the map at 10 units a cell instead of 20.
		Oggetto ("generatoreMondo", null, Vector3.zero, typeof(generatoreMondo));
		Oggetto ("gameLogicController", null, Vector3.zero, typeof(gameLogicController));

		GameObject gui = Oggetto ("startGameGui", null, Vector3.zero, typeof(startGameGui));
		Testi (gui, "Text_level", "Text_press");
		// Each button gets a child named "Text", giving paths such as
		// startGameGui/Button_killed/Text.
		Testi (Oggetto ("Button_killed", gui.transform, Vector3.zero), "Text");
		Testi (Oggetto ("Button_saved", gui.transform, Vector3.zero), "Text");
	}
}
