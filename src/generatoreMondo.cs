/*
 * Builds each level when the scene starts: it restores saved progress and statistics from
 * PlayerPrefs, writes them back, picks random wall and floor assets and lighting, then generates a
 * grid dungeon with RogueSharp and fills it with the player, a save point, captive groups and
 * enemy lairs. Static fields hold the settings, the level, counters and load flags across scene
 * reloads, so Start runs loadGame, resumeGame and saveGame before creaLevel. creaPercorso fills
 * posizioniVuote with the floor cells, and each placement method takes random cells from it and
 * removes them, so placements never share a cell. Rankings are stored as pipe-separated strings
 * under keys score0, score1 and so on, sorted from lowest score up.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using RogueSharp;
using System;
using Random = UnityEngine.Random;

/**
 * Inherits from MonoBehaviour the methods Start() and Update(): 
 * - Start() is called at the very beginning of when a game is loaded, before the Update() method
 * - Update() is called at the beginning of each frame of the game
 * public class should have the same name as the file
 * */


public class generatoreMondo : MonoBehaviour
{


	//--------------SUBMENU SETTINGS--------------
	static public int SCORES_NUMBER_MAX = 100;
	
	//CAMERA_MODE_NORMAL
	static public int CAMERA_MODE_NORMAL = 1;
	static public int CAMERA_MODE_MAP = 2;
	static public int CAMERA_MODE_MAP_DYNAMIC = 3;
	static public int CAMERA_MODE_DYNAMIC = 4;
	/// <summary>
	/// Start compares this against the four modes above to choose the SmoothFollow distance, height
	/// and damping; a value matching none leaves the camera as it is.
	/// </summary>
	static public int CAMERA_MODE = CAMERA_MODE_NORMAL;
	
	//ENEMY NUMBER
	static public int ENEMY_NUMBER_NORMAL= 1;
	static public int ENEMY_NUMBER_LOW  = 2;
	/// <summary>
	/// Chooses the lair count in creaLevel: LOW gives LEVEL/3+1 and NORMAL gives LEVEL/2+1, so at
	/// LEVEL 6 that is 3 against 4.
	/// </summary>
	static public int ENEMY_NUMBER = ENEMY_NUMBER_LOW;
	
	//ENEMY SPEED
	static public int ENEMY_SPEED_NORMAL = 1;
	static public int ENEMY_SPEED_SLOW = 2;
	static public int ENEMY_SPEED = ENEMY_SPEED_NORMAL;
	
	//DIFFICULTIES
	static public int GAME_DIFFICULTY_NORMAL = 1;
	static public int GAME_DIFFICULTY_HIGH = 2; //difficult = number to save
	/// <summary>
	/// Sets the divisor for NUMBER_TO_SAVE in Start: 3 for NORMAL, 2 for HIGH.
	/// </summary>
	static public int GAME_DIFFICULTY = GAME_DIFFICULTY_NORMAL;
	
	


	
	IMap mappa;
	int larghezzaMondo;
	int altezzaMondo;
	float larghezzaMattoni;
	GameObject protagonista;
	GameObject sole;
	GameObject savePoint;
	/// <summary>
	/// Each entry is {column, row} in grid cells; multiplying by larghezzaMattoni gives the world x
	/// and z.
	/// </summary>
	public List<int[]> posizioniVuote; //all free positions on the map
	
	//captives
	GameObject prigioniero;
	List<GameObject> listaPrigionieri;
	
	//levels
	public static int LEVEL;
	public static int CAPTIVES = 0;
	public static int SAVED = 0;
	public static int NUMBER_TO_SAVE;
	
	GameObject cuboDiProva;
	GameObject[] muri;
	public GameObject muro;
	GameObject puntoSalvataggio;
	GameObject covoNemico;
	Color baseColor;
	Color soleColor;
	
	//lets have randomly pictured walls and floors...
	Texture[] pavimenti;
	Texture pavimento;
	//these two are natural floors
	Texture[] pavimentiDisegni;
	Texture pavimentiDisegno;

	
	/// <summary>
	/// Each entry reads
	/// level|score|time|prisoner_saved|enemies_killed|captives_killed|shots|levels_started|levels_completed|num_game_overs|
	/// and field 1 is the score used for sorting.
	/// </summary>
	static public List<string> classificaPunti;
	public static bool punteggioAggiornato;
	/// <summary>
	/// These flags are static, so loading and resuming happen once per run of the program even
	/// though Start runs on every level load.
	/// </summary>
	public static bool giocoCaricato;
	public static bool giocoRiesumato;
	/// <summary>
	/// Slot index passed to resumeGame, which reads the key "score" plus this number.
	/// </summary>
	public static int numeroPartitaCaricata;
	
	void Start()
	{
		// Emptied here because loadGame and resumeGame below rebuild it through loadRankings.
		classificaPunti = new List<string>();
		if (!giocoCaricato)
		{
			loadGame();
		}
		if (!giocoRiesumato)
		{
			resumeGame(numeroPartitaCaricata);
		}
		
		// Writes the restored values back and re-sorts and rewrites the ranking slots.
		saveGame(); //saves current game status
		
		muri = new GameObject[5];
		pavimenti = new Texture[5];
	
		pavimentiDisegni = new Texture[5];
		
	

		prigioniero = (GameObject)Resources.Load("prefabs/prigioniero");
		covoNemico = (GameObject)Resources.Load("prefabs/covoNemico");
		cuboDiProva = (GameObject)Resources.Load ("prefabs/muri/muro3");
		muri[0] = (GameObject)Resources.Load("prefabs/muri/muro1");
		muri[1] = (GameObject)Resources.Load("prefabs/muri/muro2");
		muri[2] = (GameObject)Resources.Load("prefabs/muri/muro3");
		muri[3] = (GameObject)Resources.Load("prefabs/muri/muro4");
		muri[4] = (GameObject)Resources.Load("prefabs/muri/muro5");
		
		pavimentiDisegni[0] = (Texture)Resources.Load("images/pavimenti/pavimento1");
		pavimentiDisegni[1] = (Texture)Resources.Load("images/pavimenti/pavimento2");
		pavimentiDisegni[2] = (Texture)Resources.Load("images/pavimenti/pavimento3");
		pavimentiDisegni[3] = (Texture)Resources.Load("images/pavimenti/pavimento4");
		pavimentiDisegni[4] = (Texture)Resources.Load("images/pavimenti/pavimento5");
		
		pavimenti[0] = (Texture)Resources.Load("images/pavimenti/pavimentoMappa1");
		pavimenti[1] = (Texture)Resources.Load("images/pavimenti/pavimentoMappa2");
		pavimenti[2] = (Texture)Resources.Load("images/pavimenti/pavimentoMappa3");
		pavimenti[3] = (Texture)Resources.Load("images/pavimenti/pavimentoMappa4");
		pavimenti[4] = (Texture)Resources.Load("images/pavimenti/pavimentoMappa5");
		
		
		puntoSalvataggio = (GameObject)Resources.Load("prefabs/PuntoDiSalvataggio");

		//this is a wall
        muro = muri[Random.Range(0, muri.Length)];
        
        // The integer overload of Random.Range excludes the upper bound, so the index is 0 to 4.
        pavimento = pavimenti[Random.Range(0, pavimenti.Length)];
        
        //This is the texture of what we find between the walls
        pavimentiDisegno = pavimentiDisegni[Random.Range(0, pavimentiDisegni.Length)];
        protagonista = GameObject.Find ("PROTAGONISTA");
        
		print ("pavimento = " + pavimento);
				
				
		// Each channel falls between 0.4 and 1 and serves as the base that wall colours vary
		// around.
		float red = Random.Range (0.4f, 1);
		float green = Random.Range (0.4f, 1);
		float blue = Random.Range (0.4f, 1);
		baseColor = new Color(red, green, blue);

		// The sun gets an equal grey between 0.1 and 0.5 on all three channels, so the light stays
		// dim and colourless.
		float tempColor = Random.Range (0.1f, 0.5f);
		sole = GameObject.Find ("sole");
		if (sole!=null)
		{
			sole.light.color=new Color(tempColor, tempColor, tempColor);
		}
		
		// LEVEL is 0 when no saved level was found, so the game starts at level 1.
		if (LEVEL == 0)
		{
			LEVEL = 1;
		}
		
		// Both counters are cleared because piazzaPrigionieri counts CAPTIVES up from here.
		CAPTIVES = 0;
		SAVED = 0;
		
		creaLevel ();
		// With 14 captives placed, NORMAL needs 14/3 = 4 and HIGH needs 14/2 = 7; integer division
		// can give 0 with few captives, and the check below raises that to 1.
		NUMBER_TO_SAVE = CAPTIVES / 3;
		
		if (GAME_DIFFICULTY == GAME_DIFFICULTY_NORMAL)
		{
			NUMBER_TO_SAVE = CAPTIVES / 3;
		}
		if (GAME_DIFFICULTY == GAME_DIFFICULTY_HIGH)
		{
			NUMBER_TO_SAVE = CAPTIVES / 2;
		}
		
		if (NUMBER_TO_SAVE <= 0)
		{
			NUMBER_TO_SAVE = 1;
		}
		
		statistiche.level = generatoreMondo.LEVEL;
		statistiche.levels_started ++;
		punteggioAggiornato = false;
		
		
		// Each mode writes distance, height and both damping values, so switching modes replaces
		// every setting the previous mode made.
		if (CAMERA_MODE == CAMERA_MODE_NORMAL)
		{
			
			GameObject cam = GameObject.Find ("Main Camera");
		cam.GetComponent<SmoothFollow>().distance = 15;
		cam.GetComponent<SmoothFollow>().height = 25;
		cam.GetComponent<SmoothFollow>().rotationDamping = 0.5f;
		cam.GetComponent<SmoothFollow>().heightDamping = 1f;
			
		}
		if (CAMERA_MODE == CAMERA_MODE_MAP)
		{
			GameObject cam = GameObject.Find ("Main Camera");
		cam.GetComponent<SmoothFollow>().distance = 5;
		cam.GetComponent<SmoothFollow>().height = 35;
		cam.GetComponent<SmoothFollow>().rotationDamping = 0;
		cam.GetComponent<SmoothFollow>().heightDamping = 1f;			
		}	
		
		if (CAMERA_MODE == CAMERA_MODE_MAP_DYNAMIC)
		{
			GameObject cam = GameObject.Find ("Main Camera");
		cam.GetComponent<SmoothFollow>().distance = 5;
		cam.GetComponent<SmoothFollow>().height = 35;
		cam.GetComponent<SmoothFollow>().rotationDamping = 1;
		cam.GetComponent<SmoothFollow>().heightDamping = 1f;	
		}
		
		if (CAMERA_MODE == CAMERA_MODE_DYNAMIC)
		{
			GameObject cam = GameObject.Find ("Main Camera");
		cam.GetComponent<SmoothFollow>().distance = 30;
		cam.GetComponent<SmoothFollow>().height = 25;
		cam.GetComponent<SmoothFollow>().rotationDamping = 1;
		cam.GetComponent<SmoothFollow>().heightDamping = 1f;	
	}
		



    }
	
	void Update ()
	{
		
	}
	
	public void creaPercorso()
	{
		float posizioneX = 0f;
		float posizioneY = 0f;
		posizioniVuote = new List<int[]>();	
		
		// The level size and LEVEL+9 are passed as the map width, height and room count, so higher
		// levels get bigger maps with more rooms.
		IMapCreationStrategy<Map> mapCreationStrategy = new RandomRoomsMapCreationStrategy<Map>(larghezzaMondo, altezzaMondo, LEVEL + 9, 4, 2);
        mappa = Map.Create(mapCreationStrategy);
		// Rows i become world z and columns j become world x; GetCell takes the column first.
		for (int i=0; i<altezzaMondo; i++)
		{
			for (int j=0; j<larghezzaMondo; j++)
			{
				// The cell's text form separates walls from floor: "#" becomes a wall block, "."
				// becomes a floor tile and its position is recorded.
				if (mappa.GetCell(j,i).ToString().Equals("#"))
				{
					posizioneX = j * larghezzaMattoni;
					posizioneY = i * larghezzaMattoni;
					if (muro != null)
					{
						GameObject mura = (GameObject)Instantiate(muro, new Vector3(posizioneX, 0.0f, posizioneY), Quaternion.identity);
						// Width 10/1.1 ≈ 9.09 leaves a gap of about 0.9 between neighbouring
						// blocks, and the height is random between 10/1.5 ≈ 6.67 and 20.
						mura.transform.localScale = new Vector3(larghezzaMattoni/1.1f, Random.Range (larghezzaMattoni/1.5f, larghezzaMattoni *2), larghezzaMattoni/1.1f);
						// Carving cuts the wall out of the navigation mesh so agents path around
						// it.
						mura.GetComponent<NavMeshObstacle>().carving = true;
						
						//colorificiola e texture dei muri
						foreach (Transform obj in mura.transform)
						{
							if (obj.name.Equals ("cubo"))
							{
								Color randomColor;
								// A single shift applied to all three channels makes each wall
								// lighter or darker than baseColor without changing its hue; a
								// base of 0.7 becomes anywhere from 0.2 to 1.2.
								float superBaseColor = Random.Range (-.5f, .5f);
								randomColor = new Color (baseColor.r + superBaseColor, baseColor.g + superBaseColor, baseColor.b + superBaseColor);
								
								obj.renderer.material.SetColor ("_Color", randomColor);
								
								Vector2 textScale = new Vector2(Random.Range(.1f, 2f), Random.Range (.1f, 2f));
								obj.renderer.material.SetTextureScale ("_BumpMap", textScale);
								
								obj.renderer.material.SetTexture ("_MainTex", pavimentiDisegno);
								float mainTexValue = Random.Range (.1f, 1f);
								obj.renderer.material.SetTextureScale ("_MainTex", new Vector2(mainTexValue, mainTexValue));
							}
						}
					}
				}
				else if (mappa.GetCell(j,i).ToString().Equals("."))
				{
					posizioneX = j * larghezzaMattoni;
					posizioneY = i * larghezzaMattoni;
					if (cuboDiProva != null)
					{
						// Placed half a unit below zero so its top surface forms the ground the
						// actors stand on.
						GameObject pavimento = (GameObject)Instantiate(cuboDiProva, new Vector3(posizioneX, -0.5f, posizioneY), Quaternion.identity);
						
						
						// Width 10/1.05 ≈ 9.52 leaves a thin seam between tiles.
						pavimento.transform.localScale = new Vector3(larghezzaMattoni/1.05f, 1.0f, larghezzaMattoni/1.05f);
						pavimento.collider.enabled = true;
						foreach (Transform obj in pavimento.transform)
						{
							if (obj.name.Equals ("cubo"))
							{
							//ugual al muro
							//re-set color randomly
							Color randomColor;
							float superBaseColor = Random.Range (-.0f, .0f);
							randomColor = new Color (baseColor.r - superBaseColor, baseColor.g - superBaseColor, baseColor.b - superBaseColor);
							
							obj.renderer.material.SetColor ("_Color", randomColor);
							
							obj.renderer.material.SetTexture ("_BumpMap", null);
							obj.renderer.material.SetTexture ("_MainTex", pavimentiDisegno);
							float mainTexValue = Random.Range (.1f, 1f);
							}
						}
					}
					// Only floor cells enter the list, so every later placement lands on a
					// walkable cell.
					posizioniVuote.Add (new int[2] {j, i});
				}
			}
		}
	}
	
	public void piazzaProtagonista()
	{
		// The player start comes from the full floor list before captives and lairs take their
		// cells.
		int indice = Random.Range (0, posizioniVuote.Count);
		int[] sceltoCasuale = posizioniVuote[indice];
		// Placed 2 units up, above the floor tile.
		Vector3 pos = new Vector3 (sceltoCasuale[0]* larghezzaMattoni, 2.0f, sceltoCasuale[1] * larghezzaMattoni);
		GameObject prota = GameObject.Find ("PROTAGONISTA");
		if (prota!=null)
		{
			prota.transform.position = pos;
		}
		
		// The save point sits exactly where the player starts and is scaled to one cell.
		GameObject savePoint = (GameObject)Instantiate(puntoSalvataggio, pos, Quaternion.identity);
		savePoint.transform.localScale = new Vector3(larghezzaMattoni, larghezzaMattoni, larghezzaMattoni);
		
		// Removing the cell keeps captives and lairs off the starting point.
		posizioniVuote.RemoveAt (indice);
	}
	
	/// <summary>
	/// Places numeroGruppetti groups, each on its own floor cell, with 1 to 9 captives laid out on
	/// a 3×3 grid inside that cell.
	/// </summary>
	private void piazzaPrigionieri (int numeroGruppetti)
	{
		int avanzamentoTemp = 0;
		for (int j=0; j<numeroGruppetti; j++)
		{
			int indice = Random.Range (0, posizioniVuote.Count);
			// The upper bound 10 is excluded, so a group has 1 to 9 captives, which fits the nine
			// grid spots.
			int prigCount = Random.Range (1, 10);
			print ("piazza gruppe " + j);
			print ("piazza calla " + indice);
			avanzamentoTemp = 0;
			float tempPosX = posizioniVuote[indice][0]*larghezzaMattoni;
			float tempPosY = posizioniVuote[indice][1]*larghezzaMattoni;
			
			// Starting one third of a cell back puts the grid spots at -3.33, 0 and +3.33 from the
			// cell centre when a cell is 10 wide.
			tempPosX = tempPosX-larghezzaMattoni/3f;
			tempPosY = tempPosY-larghezzaMattoni/3f;
			for (int k=0; k<3; k++)
			{
				for (int l=0; l<3; l++)
				{
					if (prigioniero != null && avanzamentoTemp < prigCount)
					{
						Instantiate (prigioniero, new Vector3(tempPosX, 2f, tempPosY), Quaternion.identity);
						avanzamentoTemp ++;
						// CAPTIVES counts only captives actually created, and Start bases
						// NUMBER_TO_SAVE on it.
						CAPTIVES ++;
					}
					
					tempPosY += larghezzaMattoni/3;
				}
				// Resets z to the first row of the grid before moving x one step for the next
				// column.
				tempPosY = posizioniVuote[indice][1]*larghezzaMattoni;
				tempPosY = tempPosY - larghezzaMattoni/3;
				tempPosX += larghezzaMattoni/3;
			}
			// Removing the cell keeps a later group or lair from using it.
			posizioniVuote.RemoveAt (indice);
		}
	}
	
	/// <summary>
	/// Puts one lair at the centre of each of numeroGruppetti random floor cells, scaled to one
	/// cell and removed from the free list.
	/// </summary>
	private void piazzaCoviNemico (int numeroGruppetti)
	{
		for (int j=0; j<numeroGruppetti; j++)
		{
			int indice = Random.Range (0, posizioniVuote.Count);
			float tempPosX = posizioniVuote[indice][0]*larghezzaMattoni;
			float tempPosY = posizioniVuote[indice][1]*larghezzaMattoni;
			if (covoNemico != null)
			{
				GameObject covo = (GameObject)Instantiate(covoNemico, new Vector3(tempPosX, 2.0f, tempPosY), Quaternion.identity);
				covo.transform.localScale = new Vector3(larghezzaMattoni, larghezzaMattoni, larghezzaMattoni);
			}
			posizioniVuote.RemoveAt (indice);
		}
	}
	
	void creaLevel ()
	{
		// The map is square with LEVEL+9 cells per side, so level 1 is 10×10 cells, 100 world
		// units across.
		larghezzaMondo = LEVEL+9;
		altezzaMondo = LEVEL+9;
		larghezzaMattoni = 10;
		
		// Order matters: creaPercorso builds posizioniVuote, and the three placements after it
		// draw cells from it.
		creaPercorso();
		piazzaProtagonista ();
		piazzaPrigionieri(LEVEL);
		// At LEVEL 4, LOW gives 4/3+1 = 2 lairs and NORMAL gives 4/2+1 = 3.
		int nemici = LEVEL/3 + 1;
		if (ENEMY_NUMBER == ENEMY_NUMBER_LOW)
		{
			nemici = LEVEL/3+1;
		}
		if (ENEMY_NUMBER == ENEMY_NUMBER_NORMAL)
		{
			nemici = LEVEL/2+1;
		}
		piazzaCoviNemico(nemici);
	}
	
	
	//----GAME STUFF (SAVE, LOAD, RESUME FROM A PROFILE)---

	public static void saveGame ()
	{
		// Every statistics field gets its own key so that loadGame can read each one back.
		PlayerPrefs.SetInt("level", LEVEL);
		print ("SALVA level : " + LEVEL);
		
		PlayerPrefs.SetInt("level", LEVEL);
		PlayerPrefs.SetInt("score", statistiche.score);
		PlayerPrefs.SetFloat("time", statistiche.time);
		PlayerPrefs.SetInt("prisoner_saved", statistiche.prisoner_saved);
		PlayerPrefs.SetInt("enemies_killed", statistiche.enemies_killed);
		PlayerPrefs.SetInt("captives_killed", statistiche.captives_killed);
		PlayerPrefs.SetInt("shots", statistiche.shots);
		PlayerPrefs.SetInt("levels_started", statistiche.levels_started);
		PlayerPrefs.SetInt("levels_completed", statistiche.levels_completed);
		PlayerPrefs.SetInt("num_game_overs", statistiche.num_game_overs);
		
		// Writes the stored values to disk now rather than waiting for the application to quit.
		PlayerPrefs.Save();
		
		// Loading first rebuilds the sorted list, adding the current run if it is flagged; saving
		// then writes it back to the slots.
		loadRankings();
		saveRankings();
        
	}
	
	public static void loadGame ()
	{
		if (!giocoCaricato)
		{
			// GetInt returns 0 for a missing key, so a first run reads LEVEL 0 and is handled
			// below as a new game.
			LEVEL = PlayerPrefs.GetInt ("level");
			print ("CARICA level : " + LEVEL);
			
			statistiche.level = PlayerPrefs.GetInt ("level");
			statistiche.score = PlayerPrefs.GetInt("score");
			statistiche.time = PlayerPrefs.GetFloat("time");
			statistiche.prisoner_saved = PlayerPrefs.GetInt("prisoner_saved");
			statistiche.enemies_killed = PlayerPrefs.GetInt("enemies_killed");
			statistiche.captives_killed = PlayerPrefs.GetInt("captives_killed");
			statistiche.shots = PlayerPrefs.GetInt("shots");
			statistiche.levels_started = PlayerPrefs.GetInt("levels_started");
			statistiche.levels_completed = PlayerPrefs.GetInt("levels_completed");
			statistiche.num_game_overs = PlayerPrefs.GetInt("num_game_overs");
			
			// With no saved level, the statistics read just above are cleared as well.
			if (LEVEL == 0)
			{
				LEVEL = 1;
				statistiche.reset ();
			}
			loadRankings ();
			giocoCaricato = true;
		}
	}
	
	
	//load from proper score_xx tag. retrieve array from string split
	public static void resumeGame(int index)
	{
		if (!giocoRiesumato)
		{
			try
			{
				// The slot holds the same pipe-separated layout as a ranking entry, and its fields
				// are copied into LEVEL and statistiche in order.
				string tempStringScore = PlayerPrefs.GetString ("score" + index);
				
				print ("game resume: " + tempStringScore);
				
				if (!string.IsNullOrEmpty (tempStringScore))
				{
					// The trailing pipe gives an eleventh, empty piece, which is not read.
					string[] score = tempStringScore.Split ("|".ToCharArray ());
					LEVEL = int.Parse (score[0]);
					statistiche.level = int.Parse (score[0]);
					statistiche.score = int.Parse(score[1]);
					statistiche.time = float.Parse(score[2]);
					statistiche.prisoner_saved = int.Parse(score[3]);
					statistiche.enemies_killed = int.Parse(score[4]);
					statistiche.captives_killed = int.Parse(score[5]);
					statistiche.shots = int.Parse(score[6]);
					statistiche.levels_started = int.Parse(score[7]);
					statistiche.levels_completed = int.Parse(score[8]);
					statistiche.num_game_overs = int.Parse(score[9]);
				}
				
				loadRankings ();
				giocoRiesumato = true;
			}
			catch (Exception e)
			{
				// Any parse failure sets LEVEL to 1 and leaves giocoRiesumato false, so the next
				// Start tries to resume again.
				print (e.ToString());
				LEVEL = 1;
			}
		}
	}
	
	
	public static void loadRankings ()
	{
		classificaPunti = new List<string>();
		try
		{
			for (int i=0; i<SCORES_NUMBER_MAX; i++)
			{
				// Reads up to SCORES_NUMBER_MAX slots and skips empty ones, so gaps between slots
				// are closed up in the list.
				string tempStringScore = PlayerPrefs.GetString ("score" + i, string.Empty);
				if (!string.IsNullOrEmpty (tempStringScore))
			 	{
					print ("caricato: " + tempStringScore);
					classificaPunti.Add(tempStringScore);
				}
			}
			
			//salva il punteggio corrente, e rimescola classifca
			if (statistiche.score > 0)
			{
				// Builds an entry in the same layout as the stored slots, so it can be sorted and
				// saved with them.
				String statistiche_score = "" + statistiche.level + "|" + statistiche.score + "|" + statistiche.time + "|" + statistiche.prisoner_saved + "|" + statistiche.enemies_killed + "|" + statistiche.captives_killed + "|" + statistiche.shots + "|" + statistiche.levels_started + "|" + statistiche.levels_completed + "|" + statistiche.num_game_overs + "|";
				// The current run is added only after gameLogicController sets punteggioAggiornato,
				// and the flag is cleared so that it is added once.
				if (punteggioAggiornato)
				{
					classificaPunti.Add(statistiche_score);
					print ("punteggio currenteee: " + statistiche_score);
					punteggioAggiornato = false;
				}
			}
			
			//ordina classifica in base ai punti
			if (classificaPunti.Count > 1)
			{
				// Bubble sort, ascending by the score field: entries with scores 50 and 20 are
				// swapped to 20, 50, so the highest score ends up last.
				string temp = string.Empty;
				for (int i=0; i<classificaPunti.Count; i++)
				{
					for (int j=0; j<classificaPunti.Count -1; j++)
					{
						string[] s1 = classificaPunti [j].Split ("|".ToCharArray());
						string[] s2 = classificaPunti [j+1].Split ("|".ToCharArray());
						float score_1 = float.Parse (s1 [1]);
						float score_2 = float.Parse (s2[1]);
						if (score_1>score_2)
						{
							temp = classificaPunti [j+1];
							classificaPunti[j+1] = classificaPunti[j];
							classificaPunti[j] = temp;
						}
					}
				}
			}
			for (int i=0; i<classificaPunti.Count; i++)
			{
				print ("score" + i + ": " + classificaPunti [i]);
			}

		}
		catch (Exception e)
		{
			// An exception partway through leaves the list as far as it was built or sorted.
			print ("...è successo!!!: " + e);
		}
		
		print ("LOAD CLASSIFICA level : " + LEVEL);
	}
	
	public static void saveRankings ()
	{
		//scrivi il punteggio attuale
		try
		{
			for (int i=0; i<classificaPunti.Count; i++)
			{
				// The list runs from the lowest score up: past SCORES_NUMBER_MAX entries the lowest
				// are left out, so the best are written; slots beyond the list's length keep their
				// old values.
				if (i < SCORES_NUMBER_MAX)
				{
					PlayerPrefs.SetString("score" + i, classificaPunti [i + Math.Max (0, classificaPunti.Count - SCORES_NUMBER_MAX)]);
				}
			}
		}
		catch (Exception e)
		{
			print ("...è successo!!!: " + e);
		}
	}
}
