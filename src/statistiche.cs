/*
 * Holds the game's running statistics as static fields, so any script can update them without a
 * reference, such as the shot and kill counts raised when a projectile is fired or hits.
 */
using UnityEngine;


public class statistiche : MonoBehaviour {

	
	public static int level;
	
	public static int score;
	
	public static float time;
	
	public static int prisoner_saved;
	
	public static int enemies_killed;
	
	public static int captives_killed;
	
	public static int shots;
	
	public static int levels_started;
	
	public static int levels_completed;
	
	public static int num_game_overs;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Level restarts at 1 while every other counter returns to zero.
	/// </summary>
	public static void reset() {
		level = 1;
		score = 0;
		time = 0f;
		prisoner_saved = 0;
		enemies_killed = 0;
		captives_killed = 0;
		shots = 0;
		levels_started = 0;
		levels_completed = 0;
		num_game_overs = 0;
	}
}
