/*
 * Refreshes a stats panel every frame. For each direct child whose name contains one of the known
 * label keys, it styles that child's Text in bold italic yellow and writes the matching value from
 * the static statistiche counters.
 */
using UnityEngine;
using System;
using System.Xml.Xsl;
using System.Xml.Serialization;

using UnityEngine.UI;

public class popolaStats : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		// Matching is by substring, so a child whose name holds more than one key receives each
		// matching value in turn, and the last one wins.
		foreach (Transform child in transform)
		{
			// Each check is a separate if rather than else-if, so every child is tested against
			// every key on every frame.
			if(child.name.Contains("Text_score1"))
			{
				// A child whose name matches must carry a Text component.
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				// Concatenating with an empty string turns the counter into text.
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.score;

			}

			if(child.name.Contains("Text_level1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.level;

			}

			if(child.name.Contains("Text_time1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				// Time is the only value shown with a unit after it; the other counters appear as
				// bare numbers.
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.time + " seconds";

			}

			if(child.name.Contains("Text_saved1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.prisoner_saved;

			}

			if(child.name.Contains("Text_saved1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.prisoner_saved;

			}

			if(child.name.Contains("Text_en_killed1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.enemies_killed;

			}

			if(child.name.Contains("Text_cap_killed1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.captives_killed;

			}

			if(child.name.Contains("Text_shots1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.shots;

			}

			if(child.name.Contains("Text_started1"))
			{
				child.gameObject.GetComponent<Text>().color = Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.levels_started;

			}

			if(child.name.Contains("Text_completed1"))
			{
				child.gameObject.GetComponent<Text>().color =  Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.levels_completed;

			}

			// The values are read again every frame, so the panel follows any change to
			// statistiche without further calls.
			if(child.name.Contains("Text_gameover1"))
			{
				child.gameObject.GetComponent<Text>().color =  Color.yellow;
				child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				child.gameObject.GetComponent<Text>().text = "" +  statistiche.num_game_overs;

			}
		}

	}

}
