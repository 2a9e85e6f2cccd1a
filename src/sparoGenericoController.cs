using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Projectile behaviour: launches toward the sight, counts the shot, and on impact applies damage,
/// kills or petrifies enemies, kills prisoners and updates statistics.
/// </summary>
public class sparoGenericoController : MonoBehaviour {
	
	private GameObject obiettivoCamminata;
	private static GameObject frammentoEsplosione;
	private GameObject cannone;
	private GameObject mirino;
	
	private GameObject ostacolo;
	
	
	// Use this for initialization
	void Start () {
		obiettivoCamminata = GameObject.Find("obiettivo_camminata");
		
		cannone = GameObject.Find("cannone");
		mirino = GameObject.Find("mirino");
		// Only the walk target is checked here; cannone and mirino must also exist or the direction
		// line throws.
		if (obiettivoCamminata!=null) {
			Vector3 direzione = (cannone.transform.position-mirino.transform.position);
			
			// Velocity points from the sight toward the cannon, so the -100 factor flips it to
			// travel from the cannon through the sight at 100 units per second.
			rigidbody.velocity = direzione.normalized*-100;
		} 
		
		
		frammentoEsplosione = (GameObject)Resources.Load("prefabs/frammentoEsplosione");
		
		ostacolo = (GameObject)Resources.Load("prefabs/ostacolo");
		
		// Counted once per projectile at spawn, whether or not it ever hits anything.
		statistiche.shots++;

		GameObject.Find("soundController").GetComponent<soundController>().suona_sparo();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	
	void OnCollisionEnter (Collision collision) {
		foreach (ContactPoint contatto in collision.contacts) {
			
			if (contatto.otherCollider.name.ToLower().Contains("nemico")) {
				contatto.otherCollider.gameObject.GetComponent<nemicoController>().ferimenti++;
				
				// Equality rather than >= means the kill runs only on the exact hit that reaches
				// numeroColpiPerMorire; later hits on a petrified enemy keep raising ferimenti
				// without triggering it again.
				if (contatto.otherCollider.gameObject.GetComponent<nemicoController>().ferimenti == contatto.otherCollider.gameObject.GetComponent<nemicoController>().numeroColpiPerMorire) {
					
					//cerchio che si espande e si ingrandisce
					ServizioGenerico.creaCerchioEsploso(transform.position, Quaternion.identity, 20, new Color(0.1f, 0.3f, 0.1f)); //determinare la grandezza del cerchio generato
					
					
					//piccole particelle colorate
					ServizioGenerico.creaEsplosione(frammentoEsplosione, transform.position, ((Material)Resources.Load("materials/nemico")));
					
					//messaggio "killed!"
					ServizioGenerico.creaGUIvolatile(transform.position, Vector3.up*10, "killed!");
					
					//controllo il tipo di nemico colpito, per definire cosa fare
					int tipo = contatto.otherCollider.gameObject.GetComponent<nemicoController>().tipoNemico;
					// Types 4 and above are left in the scene as petrified bodies; lower types are
					// removed.
					if (tipo>=4) {
						//pietrifico il nemico
						this.pietrifica(contatto.otherCollider.gameObject);
					} else {
						//distruggo il nemico
						Destroy(contatto.otherCollider.gameObject);
					}
					
					GameObject.Find("soundController").GetComponent<soundController>().suona_esplosioneNemico();
					
					statistiche.enemies_killed++;
					
					statistiche.score += 10;
				}
				
				
				// Only the first matching contact is handled, so one shot wounds at most one enemy
				// or prisoner per collision.
				break;
			} else if (contatto.otherCollider.name.ToLower().Contains("prigioniero")) {
				

				//cerchio che si espande e si ingrandisce
				ServizioGenerico.creaCerchioEsploso(transform.position, Quaternion.identity, 50, new Color(0.3f, 0.3f, 0.3f)); //determinare la grandezza del cerchio generato
				
				
				//piccole particelle colorate
				ServizioGenerico.creaEsplosione(frammentoEsplosione, transform.position, ((Material)Resources.Load("materials/prigioniero")));
				
				//messaggio "killed!"
				ServizioGenerico.creaGUIvolatile(transform.position, Vector3.up*10, "killed!");
				
				//distruggo il prigioniero
				Destroy(contatto.otherCollider.gameObject);
				
				GameObject.Find("soundController").GetComponent<soundController>().suona_esplosioneNemico();

				statistiche.captives_killed++;
				
				break;
			} 
			
		}
		
		//effetto esplosione
		ServizioGenerico.creaCerchioEsploso(transform.position, transform.rotation, 10, new Color(0.3f, 0.3f, 0.3f));
		
		GameObject.Find("soundController").GetComponent<soundController>().suona_collisioneSparo();
		// The shot is destroyed on any collision, including walls, after the small burst and
		// impact sound.
		Destroy(this.gameObject);
	}
	
	
	/// <summary>
	/// Disables the enemy's script and turns it into a loose, grey, gravity-driven body with a
	/// random coloured light.
	/// </summary>
	private void pietrifica(GameObject oggetto) {
		
		//disabilito lo script del nemico
		oggetto.GetComponent<nemicoController>().enabled = false;
		//cambio colore a tutti i figli
		foreach (Transform figlio in oggetto.transform) {
			if (figlio.renderer!=null) {
				figlio.renderer.material.SetColor("_Color", Color.gray);
			} 
			
			
			if (figlio.gameObject.name.Contains("Spotlight")) {
				figlio.light.color = Color.white;
			}
			
			if (figlio.gameObject.name.Contains("alone_lampeggiante")) {
				figlio.renderer.enabled = false;
			}
			
			
			if (figlio.gameObject.name.Contains("braccio")) {
				//disabilito braccio
				figlio.renderer.enabled = false;
			}
			
			if (figlio.gameObject.name.Contains("canvas_nemico")) {
				//abilito canvas
				figlio.GetComponent<Canvas>().enabled = true;
			}
			
			// "alone_lampeggiante" also contains "alone", so the blinking halo, hidden above, is
			// left out here.
			if (figlio.gameObject.name.Contains("alone") && !figlio.gameObject.name.Contains("alone_lampeggiante")) {
				//abilito l'alone normale
				figlio.renderer.enabled = true;
			}
		}
		
		//coloro la luce del bot
		List<Color> colori = new List<Color>();
		colori.Add(Color.white);
		colori.Add(Color.blue);
		colori.Add(Color.cyan);
		colori.Add(Color.green);
		colori.Add(Color.magenta);
		colori.Add(Color.red);
		
		
		// Range with int bounds excludes the maximum, so 0..5 picks any of the six colours.
		oggetto.light.color = colori[UnityEngine.Random.Range(0, 6)];
		oggetto.light.intensity = 1f;
		oggetto.light.range = 50;
		
		//metto il pezzo in movimento
		oggetto.rigidbody.isKinematic = false;
		oggetto.rigidbody.mass = 5;
		oggetto.rigidbody.drag = 1;
		//rendo sensibile alla gravità
		oggetto.rigidbody.useGravity = true;
		
		
		
		//segnalo come pietrificato
		oggetto.GetComponent<nemicoController>().pietrificato = true;
	}
	
	
}
