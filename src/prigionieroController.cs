/*
 * Moves a captive toward the captive-target object while that target is visible and within
 * distanzaAggancio, drawing a line between them. Otherwise the captive drifts away. Captives
 * marked intelligente use the NavMeshAgent; the others steer their rigidbody. Touching an enemy
 * destroys the captive with effects and a sound, and every destruction lowers the global captive
 * count.
 */
using UnityEngine;

public class prigionieroController : MonoBehaviour {
	
	private Transform target;
	private NavMeshAgent agent;
	public float distanzaAggancio;
	public bool intelligente;
	private float fattoreLentezza;
	private GameObject frammentoEsplosione;
	
	private bool velocityCambiata;
	private Vector3 velocity;
	
	// Use this for initialization
	void Start () {
			
		agent = GetComponent<NavMeshAgent>();
		GameObject obiettivo = GameObject.Find("obiettivo_prigionieri");
		frammentoEsplosione = (GameObject)Resources.Load("prefabs/frammentoEsplosione");

		if(obiettivo != null)
		{
			target = obiettivo.transform;
		}

		// Each captive gets its own slowness divisor between 1 and 3.
		fattoreLentezza = UnityEngine.Random.Range(1f,3f);
		velocityCambiata = false;
		velocity = Vector3.zero;
		
	}

	// Update is called once per frame
	void Update () {

		if(intelligente)
		{
			if(target!=null && target.gameObject.renderer.enabled)
			{
				if (Vector3.Distance(target.position, transform.position) < distanzaAggancio)
				{
					agent.SetDestination(target.position);
					settaLaLinea(target);
				}else{
					cancellaLaLinea();
				}
			}else{
				cancellaLaLinea();
			}
			
		}else
		{
			if(target!=null && target.gameObject.renderer.enabled && Vector3.Distance(target.position, transform.position) < distanzaAggancio)
			{
				Vector3 relativePos = target.transform.position - transform.position;
				Quaternion rotation = Quaternion.LookRotation(relativePos);
				transform.rotation = rotation;
				
				rigidbody.isKinematic = false;
				
				// Velocity is proportional to distance. At 12 units away with fattoreLentezza 2,
				// the captive moves at 6 units per second, slowing as it closes in.
				rigidbody.velocity = relativePos/fattoreLentezza;
				velocityCambiata = false;
				settaLaLinea(target);
			}else{
				
				// On the first frame out of range, the current velocity is reversed and set to 10
				// units per second. That stored velocity is then reapplied every frame until the
				// captive is hooked again.
				if(!velocityCambiata)
				{
					rigidbody.velocity = -rigidbody.velocity.normalized*10;
					velocityCambiata = true;
					velocity = rigidbody.velocity;
				}
				if(velocityCambiata)
				{
					rigidbody.velocity = velocity;
				}
				
				cancellaLaLinea();
			}
		}
	}
	
	void OnCollisionEnter (Collision collision) {
		
		foreach (ContactPoint contact in collision.contacts) {	
			// Enemy contact is detected by the other collider's name containing nemico, in any
			// letter case.
			if ( contact.otherCollider.name.ToLower().Contains("nemico") )
			{
				// Creo gli effetti
				ServizioGenerico.creaCerchioEsploso (transform.position, Quaternion.identity, 50, new Color (0.3f, 0.3f, 0.3f));
				ServizioGenerico.creaGUIvolatile (transform.position, Vector3.up*10, "killed!");

				// Suono
				GameObject soundControllerObject = GameObject.Find("soundController");
				soundController thisSoundController = (soundController)soundControllerObject.GetComponent("soundController");
				thisSoundController.suona_esplosioneNemico();
				
				Destroy(gameObject);
				// Break keeps further contact points of the same collision from repeating the
				// effects.
				break;
				
			}
			
		}
		
	}
	
	void settaLaLinea( Transform obiettivo)
	{
		LineRenderer lr = GetComponent<LineRenderer>();
		lr.SetPosition (0, obiettivo.position);
		lr.SetPosition (1, transform.position);
		lr.enabled = true;
	}
	
	void cancellaLaLinea()
	{
		LineRenderer lr = GetComponent<LineRenderer>();
		lr.enabled = false;
	}

	void OnDestroy() {
		
		// This runs on every destruction, including when the scene unloads.
		generatoreMondo.CAPTIVES--;
	}

}
