/*
 * Plays looping background music on an AudioSource added at start. One-shot effects go through the
 * object's existing audio source, and two methods mute and restore the music by volume.
 */
using UnityEngine;

public class soundController : MonoBehaviour {
    
	public AudioClip[] musicaSottofondoGame;
    public AudioClip sparo; 
    public AudioClip esplosioneNemico;
    public AudioClip collisioneSparo;
	public AudioClip saved;

	public AudioClip suonoScore;

	private AudioSource audioSotto;
	private AudioSource audioSerpe;

	void Awake () {

	}

	// Use this for initialization
	void Start () {
		
		audioSotto = gameObject.AddComponent<AudioSource>();
		// The integer Range excludes 5, so the music array needs at least five clips, and only the
		// first five are ever picked.
		audioSotto.clip = musicaSottofondoGame[Random.Range(0, 5)];
		audioSotto.loop = true;
		audioSotto.playOnAwake = true;
		audioSotto.volume = 1f;
		audioSotto.panLevel = 0f;
		audioSotto.pan = 0f;
		audioSotto.Play ();
		
	}
	
	// Update is called once per frame
	void Update () {
	

	}
	
	public void suona_sparo() {
	  audio.PlayOneShot(sparo);
	  
	  }
	  
	public void suona_esplosioneNemico(){
		
		audio.PlayOneShot(esplosioneNemico);
		
		}
		
	public void suona_saved()
	{
		  audio.PlayOneShot(saved);
	}
		
	public void suona_scoreUp()
	{
		  audio.PlayOneShot(suonoScore);
	}

	public void suona_collisioneSparo(){
		audio.PlayOneShot(collisioneSparo);
		
		}
	  
	public void spegniSottofondo(){
		// Only the volume changes, so the track keeps playing underneath and is heard again at its
		// current point.
		audioSotto.volume= 0.0f;
		
		}
	public void accendiSottofondo()
	{
		audioSotto.volume= 1f;
	}
}
