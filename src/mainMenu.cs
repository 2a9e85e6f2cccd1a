/*
 * Builds a random 3D maze as the menu backdrop and moves the menu panels around when buttons are
 * pressed. Start loads wall and floor prefabs and textures from Resources and picks one of each at
 * random, along with a light base color and a dim sun. It then sizes a square grid from LEVEL and
 * calls creaPercorso, which turns a RogueSharp random-rooms map into wall and floor blocks. Each
 * menu handler re-randomizes the sun, sinks the current panel, raises the target panel and points
 * the camera at it. nuovaPartita and continuaPartita also set generatoreMondo flags and load the
 * "game" scene after 3 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public  class mainMenu : MonoBehaviour {

	/// <summary>
	/// Grid coordinates {column j, row i} of every '.' cell. They are added even when cuboDiProva
	/// is null, and the list is replaced on each creaPercorso call.
	/// </summary>
	public List<int[]> posizioniVuote;
	private GameObject cuboDiProva;
	private GameObject puntoSalvataggio;
	private GameObject covoNemico;
	private Color baseColor;
	private Color soleColor;
	private Texture pavimento;
	private bool loadedLevel;

	private RogueSharp.IMap mappa;

	private int larghezzaMondo;
	private int altezzaMondo;
	private float larghezzaMattoni;
	public static int LEVEL;
	private GameObject[] muri;
	public GameObject muro;
	private Texture[] pavimenti;
	private Texture[] pavimentiDisegni;
	private Texture pavimentiDisegno;

	void Start () {
		// LEVEL is forced to 10 here, so every menu maze is 19 by 19 cells, whatever value the
		// static held before.
		LEVEL = 10;
		loadedLevel = false;
	
		muri = new GameObject[5];
		pavimenti = new Texture[5];
		pavimentiDisegni = new Texture[5];
		
		covoNemico = (GameObject) Resources.Load ("prefabs/covoNemico");
		cuboDiProva = (GameObject) Resources.Load ("prefabs/muri/muro3");

		covoNemico = (GameObject) Resources.Load ("prefabs/covoNemico");
		cuboDiProva = (GameObject) Resources.Load ("prefabs/muri/muro3");

		puntoSalvataggio = (GameObject) Resources.Load ("prefabs/PuntoDiSalvataggio");
		pavimento = (Texture) Resources.Load ("images/pavimento");
		
		//prendo i prefab dei muri

		muri [0] = (GameObject)Resources.Load ("prefabs/muri/muro1");
		muri [1] = (GameObject)Resources.Load ("prefabs/muri/muro2");
		muri [2] = (GameObject)Resources.Load ("prefabs/muri/muro3");
		muri [3] = (GameObject)Resources.Load ("prefabs/muri/muro4");
		muri [4] = (GameObject)Resources.Load ("prefabs/muri/muro5");

		pavimentiDisegni [0] = (Texture)Resources.Load ("images/pavimenti/pavimento1");
		pavimentiDisegni [1] = (Texture)Resources.Load ("images/pavimenti/pavimento2");
		pavimentiDisegni [2] = (Texture)Resources.Load ("images/pavimenti/pavimento3");
		pavimentiDisegni [3] = (Texture)Resources.Load ("images/pavimenti/pavimento4");
		pavimentiDisegni [4] = (Texture)Resources.Load ("images/pavimenti/pavimento5");

		pavimenti [0] = (Texture)Resources.Load ("images/pavimenti/pavimentoMappa1");
		pavimenti [1] = (Texture)Resources.Load ("images/pavimenti/pavimentoMappa2");
		pavimenti [2] = (Texture)Resources.Load ("images/pavimenti/pavimentoMappa3");
		pavimenti [3] = (Texture)Resources.Load ("images/pavimenti/pavimentoMappa4");
		pavimenti [4] = (Texture)Resources.Load ("images/pavimenti/pavimentoMappa5");

		puntoSalvataggio = (GameObject)Resources.Load ("prefabs/PuntoDiSalvataggio");
		
		// The public muro is overwritten here, so a prefab assigned in the inspector is replaced
		// by one of the five loaded walls. Random.Range with int arguments excludes the upper
		// bound, giving an index from 0 to 4.
		muro = muri [Random.Range (0, muri.Length)];
		pavimento = pavimenti [Random.Range (0, pavimenti.Length)];
		pavimentiDisegno = pavimentiDisegni [Random.Range (0, pavimentiDisegni.Length)];
		

		// Each channel falls between 0.5 and 1.0, so the base color is always light. Wall blocks
		// later shift it by up to ±0.5.
		float red = Random.Range (0.5f, 1.0f);
		float green = Random.Range (0.5f, 1.0f);
		float blue = Random.Range (0.5f, 1.0f);
		baseColor = new Color (red, green, blue);

		// The sun gets an equal gray between 0.1 and 0.5 on every channel, so it changes
		// brightness but never hue. The lookup is by the exact name "sole", and a missing object
		// is simply skipped.
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
				sole.light.color = new Color (intensitaAmbientale, intensitaAmbientale, intensitaAmbientale);//sole	
	    }
			
		//prima di creare il percorso setto le variabili di inizializzazione
		larghezzaMondo = 9 + (LEVEL);
		altezzaMondo = 9 + (LEVEL);
		// With LEVEL 10 the grid is 19 by 19 cells. At 20 units per cell, blocks are centred from
		// 0 to 360 on both x and z.
		larghezzaMattoni = 20f;

		creaPercorso ();

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Scans every cell of a newly generated map. Walls become tall, colored blocks; '.' cells
	/// become thin floor tiles and are recorded in posizioniVuote. Cells with any other symbol get
	/// nothing.
	/// </summary>
	public void creaPercorso(){
	
		float x = 0.0f;
		float z = 0.0f;
	
		//inizializzo l'array che contiene le posizioni non occupate da muri per creare il percorso
		posizioniVuote = new List<int[]> ();

		// The RogueSharp arguments are width, height, maximum room count (19 here), and maximum
		// and minimum room size (4 and 2 cells).
		RogueSharp.IMapCreationStrategy<RogueSharp.Map> _mapCreationStrategy = new RogueSharp.RandomRoomsMapCreationStrategy<RogueSharp.Map>(larghezzaMondo, altezzaMondo, 9+(LEVEL), 4, 2);
		mappa = RogueSharp.Map.Create(_mapCreationStrategy);
				
		// i runs over rows and maps to world z, and j runs over columns and maps to world x.
		// GetCell therefore takes (x, y) as (j, i).
		for (int i = 0; i < altezzaMondo; i++) {

						for (int j=0; j<larghezzaMondo; j++){
						
							if(mappa.GetCell(j,i).ToString().Equals ("#"))	{ //#
												
								// Cell (j 3, i 5) is placed at x 60, z 100.
								x= j * larghezzaMattoni;
								z = i * larghezzaMattoni;

								if(muro!=null) {
									
									GameObject muro2 = (GameObject) Instantiate(muro,new Vector3(x,0f,z),Quaternion.identity);
									// Footprint is 20/1.1 ≈ 18.2, leaving a gap between
									// neighbouring walls. Height is random between 10 and 20, so
									// the wall tops are uneven.
									muro2.transform.localScale = new Vector3(larghezzaMattoni/1.1f,Random.Range(larghezzaMattoni/2,larghezzaMattoni),larghezzaMattoni/1.1f);
									// The prefab must carry a NavMeshObstacle, because
									// GetComponent returns null otherwise and the assignment
									// throws. Carving cuts the wall out of the NavMesh.
									muro2.GetComponent<NavMeshObstacle>().carving = true;
									
									// Only direct children named exactly "cubo" are recolored and
									// retextured; any other child keeps its prefab material.
									foreach (Transform child in muro2.transform){
										if (child.name.Equals ("cubo")) {

											Color mioColore;//mio color per il colore del cubo
											// One offset is added to all three channels, so only
											// brightness changes. With base red 0.8 and offset
											// 0.3, red becomes 1.1, above the usual 0–1 range.
											float random = Random.Range(-0.5f, 0.5f);
											mioColore = new Color(baseColor.r + random, baseColor.g + random, baseColor.b + random);	

											child.renderer.material.SetColor ("_Color", mioColore);						
											// The bump map gets its own random tiling per axis,
											// from 0.1 to 2.0, on each wall.
											Vector2 v=new Vector2(Random.Range (0.1f, 2.0f),Random.Range (0.1f, 2.0f));
											child.renderer.material.SetTextureScale("_BumpMap", v);
											child.renderer.material.SetTexture ("_MainTex", pavimentiDisegno);
											float w = Random.Range (0.1f, 1.0f);
											// The main texture is tiled uniformly by w on both
											// axes, so each wall shows the shared pattern at a
											// different scale.
											child.renderer.material.SetTextureScale("_MainTex", new Vector2(w,w));
										}
									}									

								}

																
				 			}else if (mappa.GetCell(j,i).ToString().Equals (".")){ 
								x= j * larghezzaMattoni;
								z = i * larghezzaMattoni;								
								if(cuboDiProva!=null) {																	
									// Floor tiles reuse the cuboDiProva prefab as a slab placed
									// 0.5 below the ground plane.
									GameObject pavimento2 = (GameObject) Instantiate(cuboDiProva,new Vector3(x,-0.5f,z),Quaternion.identity);
									// Height 1 makes a slab. Width 20/1.05 ≈ 19.05 leaves a
									// smaller seam than the walls have.
									pavimento2.transform.localScale = new Vector3(larghezzaMattoni/1.05f,1,larghezzaMattoni/1.05f);
									// The collider is turned off, so floor tiles never block
									// physics bodies.
									pavimento2.collider.enabled = false; 
									foreach (Transform child in pavimento2.transform){
										if (child.name.Equals ("cubo")) {
											Color mioColore;//mio color per il colore del cubo
											float random = Random.Range(0f, 0f);
											// The offset range collapses to 0, so floor tiles take
											// baseColor unchanged.
											mioColore = new Color(baseColor.r - random, baseColor.g - random, baseColor.b - random);
											child.renderer.material.SetColor ("_Color", mioColore);
											// Clearing the bump map keeps floors flat-shaded,
											// while walls keep their bump texture.
											child.renderer.material.SetTexture ("_BumpMap", null);
											child.renderer.material.SetTexture ("_MainTex", pavimentiDisegno);
											float w = Random.Range (0.1f, 1.0f);
											
										}
									}
																					
								}
								//riempiamo l'array con le posizioni non coperte da muri
								posizioniVuote.Add (new int[2] {j, i});
							}							
						}
				
		}		

		
	}

	//per avviare una nuova partita
	public void nuovaPartita(){

		// Each menu handler starts by giving the sun a new gray intensity, from 0.1 to 0.5, so the
		// scene relights on every button press.
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color = new Color (intensitaAmbientale, intensitaAmbientale, intensitaAmbientale);//sole	
		}

		// GameObject.Find returns null for missing or inactive objects. Both panels and "Main
		// Camera" must be active, or the position and component accesses throw.
		GameObject confirmStartGameMenu = GameObject.Find ("confirmStartMenu");
		GameObject startGameMenu = GameObject.Find ("startGameMenu");
		// Menus are swapped by height: the old panel drops to y -30 and the new one starts at y 10
		// rising at 8 units per second; startGameController stops it above y 30.
		confirmStartGameMenu.transform.position = new Vector3 (confirmStartGameMenu.transform.position.x, -30, confirmStartGameMenu.transform.position.z);
		// Each panel needs a Rigidbody, because its velocity is set here.
		startGameMenu.transform.position = new Vector3(startGameMenu.transform.position.x, 10, startGameMenu.transform.position.z);
		startGameMenu.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		// SmoothFollow keeps the camera 55 units behind the raised panel and 10 units above it.
		mainCamera.GetComponent<SmoothFollow>().target = startGameMenu.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;

		// A new game sets giocoCaricato to true, resets generatoreMondo.LEVEL to 1 and clears
		// statistiche. continuaPartita leaves these alone and sets giocoCaricato to false.
		generatoreMondo.giocoCaricato = true;
		generatoreMondo.giocoRiesumato = true;
		generatoreMondo.LEVEL = 1;
		statistiche.reset ();
		// Invoke looks the method up by its name string, so renaming startNewGame silently stops
		// the scene load.
		Invoke("startNewGame", 3);		
	}

	/// <summary>
	/// This follows the same path as nuovaPartita but hides mainMenu instead of the confirm panel.
	/// It keeps the current level and statistics.
	/// </summary>
	public void continuaPartita(){

		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color = new Color (intensitaAmbientale, intensitaAmbientale, intensitaAmbientale);//sole	
		}

		GameObject mainMenu = GameObject.Find ("mainMenu");
		GameObject startGameMenu = GameObject.Find ("startGameMenu");
		mainMenu.transform.position = new Vector3 (mainMenu.transform.position.x, -30, mainMenu.transform.position.z);
		startGameMenu.transform.position = new Vector3(startGameMenu.transform.position.x, 10, startGameMenu.transform.position.z);
		startGameMenu.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<SmoothFollow>().target = startGameMenu.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;
		
		generatoreMondo.giocoCaricato = false;
		generatoreMondo.giocoRiesumato = true;

		Invoke("startNewGame", 3);		
	}

	/// <summary>
	/// This only swaps mainMenu for the confirm panel and loads nothing. nuovaPartita later hides
	/// the confirm panel and starts the game.
	/// </summary>
	public void confermaNuovaPartita(){
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color = new Color (intensitaAmbientale, intensitaAmbientale, intensitaAmbientale);//sole	
		}

		//dobbiamo spegnere il main menu e accendere confirmStart Menu
		GameObject mainMenu = GameObject.Find ("mainMenu");
		GameObject confirmStartMenu = GameObject.Find ("confirmStartMenu");
		mainMenu.transform.position = new Vector3 (mainMenu.transform.position.x, -30, mainMenu.transform.position.z);
		confirmStartMenu.transform.position = new Vector3(confirmStartMenu.transform.position.x, 10, confirmStartMenu.transform.position.z);
		confirmStartMenu.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<SmoothFollow>().target = confirmStartMenu.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;
	}

	/// <summary>
	/// This handler and stats, help, about and settings share one pattern: sink mainMenu to y -30,
	/// raise the named panel, and retarget the camera. They differ only in the panel name passed to
	/// Find.
	/// </summary>
	public void rankings(){
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color = new Color (intensitaAmbientale, intensitaAmbientale, intensitaAmbientale);//sole	
		}
		GameObject mainMenu = GameObject.Find ("mainMenu");
		GameObject rankings = GameObject.Find ("rankingsMenu");
		mainMenu.transform.position = new Vector3 (mainMenu.transform.position.x, -30, mainMenu.transform.position.z);
		rankings.transform.position = new Vector3(rankings.transform.position.x, 10, rankings.transform.position.z);
		rankings.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<SmoothFollow>().target = rankings.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;
	}

	/// <summary>
	/// The panel is looked up as "statisticheMenu".
	/// </summary>
	public void stats(){
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color=new Color(intensitaAmbientale, intensitaAmbientale,intensitaAmbientale);//sole	
		}
		
		GameObject mainMenu = GameObject.Find ("mainMenu");
		GameObject stats = GameObject.Find ("statisticheMenu");
		mainMenu.transform.position = new Vector3 (mainMenu.transform.position.x, -30, mainMenu.transform.position.z);
		stats.transform.position = new Vector3(stats.transform.position.x, 10, stats.transform.position.z);
		stats.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<SmoothFollow>().target = stats.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;

	}

	/// <summary>
	/// The panel is looked up as "helpMenu"; popolaHelp fills its text.
	/// </summary>
	public void help(){

		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color = new Color (intensitaAmbientale, intensitaAmbientale, intensitaAmbientale);//sole	
		}
		
		GameObject mainMenu = GameObject.Find ("mainMenu");
		GameObject help = GameObject.Find ("helpMenu");
		mainMenu.transform.position = new Vector3 (mainMenu.transform.position.x, -30, mainMenu.transform.position.z);
		help.transform.position = new Vector3(help.transform.position.x, 10, help.transform.position.z);
		help.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<SmoothFollow>().target = help.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;

	}

	public void about(){
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color=new Color(intensitaAmbientale, intensitaAmbientale,intensitaAmbientale);//sole	
		}

		GameObject mainMenu = GameObject.Find ("mainMenu");
		GameObject about = GameObject.Find ("aboutMenu");
		mainMenu.transform.position = new Vector3 (mainMenu.transform.position.x, -30, mainMenu.transform.position.z);
		about.transform.position = new Vector3(about.transform.position.x, 10, about.transform.position.z);
		about.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<SmoothFollow>().target = about.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;
	}

	/// <summary>
	/// The panel is looked up as "settingsMenu"; popolaSetting fills its labels.
	/// </summary>
	public void settings(){
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color=new Color(intensitaAmbientale, intensitaAmbientale,intensitaAmbientale);//sole	
		}		
		GameObject mainMenu = GameObject.Find ("mainMenu");
		GameObject settings = GameObject.Find ("settingsMenu");
		mainMenu.transform.position = new Vector3 (mainMenu.transform.position.x, -30, mainMenu.transform.position.z);
		settings.transform.position = new Vector3(settings.transform.position.x, 10, settings.transform.position.z);
		settings.rigidbody.velocity = Vector3.up*8;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		mainCamera.GetComponent<SmoothFollow>().target = settings.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;
	}

	public void exit(){
		//settiamo l'intensità di illuminazione
		float intensitaAmbientale=Random.Range(0.1f,0.5f);
		GameObject sole = GameObject.Find ("sole");
		if (sole != null) {
			sole.light.color=new Color(intensitaAmbientale, intensitaAmbientale,intensitaAmbientale);//sole	
		}
		// Application.Quit has no effect inside the Unity editor, only in a built player.
		Application.Quit ();
	}

	/// <summary>
	/// Runs from the Invoke calls. loadedLevel makes a second queued call, for example after two
	/// button presses within 3 seconds, return without reloading.
	/// </summary>
	void startNewGame(){
		
		if(loadedLevel)return;
		Application.LoadLevel("game");
		loadedLevel=true;
	}

}
