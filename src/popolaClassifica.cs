/*
 * Shows up to ten high-score rows in named child UI Text objects. The static loadRankings reads
 * saved entries from PlayerPrefs and sorts them by score, ascending, so the best entry ends up
 * last. Update redraws the ten rows every frame, walking backwards from the end of the list by the
 * offset indice. Each row is first filled with placeholders, then overwritten with the entry's
 * '|'-separated fields: level in field 0, score in field 1, saved in field 3. An entry that
 * matches the current statistiche is drawn in red.
 */
using UnityEngine;
using System.Collections.Generic;

public class popolaClassifica : MonoBehaviour {

	/// <summary>
	/// Static, so loadRankings can refill it from anywhere, and every instance reads the same list.
	/// </summary>
	public static List<string> classificaPunti;
	public static int  indice;

	// Use this for initialization
	void Start () {
	
		// indice is the scroll offset into the ranking and starts at 0 each time this object
		// starts.
		indice = 0;

		loadRankings ();

	}

	
	// Update is called once per frame
	void Update () {

		
		if(classificaPunti!=null){
			
			// Row r shows entry u = Count-1-r-indice. With 25 entries and indice 0, u runs from 24
			// down to 15, filling rows 0–9 with ranks 1–10. With indice 5, the rows show ranks
			// 6–15.
			for(int u=classificaPunti.Count-1-indice; u>=classificaPunti.Count-10-indice; u--){
				
				//so che vengono punteggi da prendere
				foreach (Transform child in transform){	
					
					if(child.name.Contains("rank"+(classificaPunti.Count-1-u-indice))){
						
						child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.white;
						child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
						// Rank numbers are written even for rows with no entry, whose other cells
						// stay "--".
						child.gameObject.GetComponent<UnityEngine.UI.Text>().text=""+(classificaPunti.Count-u);	
												
					}
					if(child.name.Contains("score"+(classificaPunti.Count-1-u-indice))){

						child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.yellow;
						child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
						child.gameObject.GetComponent<UnityEngine.UI.Text>().text="--";
						
					}
					if(child.name.Contains("level"+(classificaPunti.Count-1-u-indice))){

						child.gameObject.GetComponent<UnityEngine.UI.Text>().text="--";
						
					}
					if(child.name.Contains("saved"+(classificaPunti.Count-1-u-indice))){

						child.gameObject.GetComponent<UnityEngine.UI.Text>().text="--";
						
					}
				}
				
				if(classificaPunti!=null){
										
					
					// u goes negative when there are fewer entries than rows. Those rows keep the
					// placeholders written above.
					if(u>=0 && u<classificaPunti.Count){
						
						// Each entry needs at least four '|'-separated fields, because field 3 is
						// read without a length check.
						string[] prova=classificaPunti[u].Split("|".ToCharArray());
						bool saveScores = false;

						// An entry is highlighted only when its level equals statistiche.level
						// minus 1 and its score and saved count also match. All three are compared
						// as strings.
						if((""+statistiche.score).Equals(prova[1]) && 
						   (""+(statistiche.level-1)).Equals(prova[0]) && 
						   (""+statistiche.prisoner_saved).Equals(prova[3]) ){
							saveScores = true;
						}
												
						foreach (Transform child in transform){	
							
							if(child.name.Contains("rank"+(classificaPunti.Count-1-u-indice))){
								
								child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.white;
								child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
								if (saveScores){
									child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.red;
								}
								
								child.gameObject.GetComponent<UnityEngine.UI.Text>().text=""+(classificaPunti.Count-u);	
								
							}
							if(child.name.Contains("score"+(classificaPunti.Count-1-u-indice))){
								
								child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.yellow;
								child.gameObject.GetComponent<UnityEngine.UI.Text>().fontStyle=FontStyle.Italic;
								if (saveScores){
									child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.red;
								}
								child.gameObject.GetComponent<UnityEngine.UI.Text>().text=prova[1];
								
							}
							if(child.name.Contains("level"+(classificaPunti.Count-1-u-indice))){

								if (saveScores){
									child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.red;
								}
								child.gameObject.GetComponent<UnityEngine.UI.Text>().text=prova[0];
								
							}
							if(child.name.Contains("saved"+(classificaPunti.Count-1-u-indice))){
								
								if (saveScores){
									child.gameObject.GetComponent<UnityEngine.UI.Text>().color=Color.red;
								}
								child.gameObject.GetComponent<UnityEngine.UI.Text>().text=prova[3];
								
							}
						}
						
					}
					
				}
			}
		}
		
		
	}

	public static void loadRankings(){
		//creiamo punteggi
		classificaPunti = new List<string> ();
		
		try {
			
			// Reads keys "score0" up to SCORES_NUMBER_MAX-1. Missing or empty keys are skipped, so
			// gaps in the numbering are tolerated.
			for (int i=0; i<generatoreMondo.SCORES_NUMBER_MAX; i++) {
				
				//leggo un avalore a partire dalla sistema
				string valore = PlayerPrefs.GetString ("score" + i, "");
				
				if (!string.IsNullOrEmpty (valore)) {
					
					print ("caricato: " + valore);
					classificaPunti.Add (valore);
				}
				
			}
			
			// A single entry needs no sorting, so the sort runs only with two or more.
			if (classificaPunti.Count > 1){			
				
				string provaString ="";
				//ordiniamo
				for(int a=0; a<classificaPunti.Count;a++){
					
					// Bubble sort: Count passes over neighbouring pairs. Each swap moves the
					// higher score to the right.
					for(int b=0; b<classificaPunti.Count -1; b++){
						
						string[] risultati=classificaPunti[b].Split("|".ToCharArray());
						string[] risultati2=classificaPunti[b+1].Split("|".ToCharArray());
						
						
						// float.Parse follows the current culture. A score that doesn't parse
						// throws and ends loading at that point.
						float a1 =float.Parse(risultati[1]);
						float a2 =float.Parse(risultati2[1]);
						
						if(a1 > a2){
							//lo scambio
							provaString=classificaPunti[b+1];
							classificaPunti[b+1]=classificaPunti[b];
							classificaPunti[b]=provaString;
						}
						
						
					}
					
					
				}
				
			}
			for (int i=0; i<classificaPunti.Count; i++) {
				print("score"+i+": "+classificaPunti[i]);	
			}
		}catch(System.Exception e){
			// Any exception while reading or sorting is only printed. The list keeps whatever it
			// held at that moment, and can be partly sorted.
			print ("...è successo!!!: "+e);
		}
		
	}
}
