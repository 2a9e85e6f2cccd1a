/*
 * Drives an enemy. At start it finds the player and the captive-target object by scene name, picks
 * a random toughness tier whose cap rises with the level, and tints and scales itself to match
 * that tier. Each frame, while the captive target is active, it chases the player, either with the
 * NavMeshAgent or by aiming its rigidbody straight at it. While the target exists but is inactive
 * and the body isn't kinematic, it returns to its spawn point.
 */
using UnityEngine;

public class nemicoController : MonoBehaviour {

	private Transform target;
	private NavMeshAgent agent;
	public bool intelligente;
	private GameObject frammentoEsplosione;
	
	private GameObject obiettivo;

	// tipoNemico === NUMERO DI COLPI DA SUBIRE
	public int tipoNemico;
	public int numeroColpiPerMorire;
	public int ferimenti;
	public bool pietrificato;
	public GameObject obiettivoPrigio;
	private Vector3 startPosition;
	
	// Use this for initialization
	void Start () {
			
		agent = GetComponent<NavMeshAgent>();

		obiettivo = GameObject.Find("PROTAGONISTA");
		frammentoEsplosione = (GameObject)Resources.Load("prefabs/frammentoEsplosione");
		
		if(obiettivo != null)
		{
						target = obiettivo.transform;
		}

		ServizioGenerico.creaCerchioEsploso (transform.position, Quaternion.identity, 50, new Color (0.1f, 0.3f, 0.1f));
		
		obiettivoPrigio  = GameObject.Find("obiettivo_prigionieri");

		startPosition = transform.position;

		// Random.Range with int arguments excludes the upper bound, so num_max 2 yields only tier
		// 1. From level 40 on, it yields tiers 1 to 5.
		int num_max = 2;
		if (generatoreMondo.LEVEL >= 10)
		{
			num_max = 3;
		}
		if (generatoreMondo.LEVEL >= 20)
		{
			num_max = 4;
		}
		if (generatoreMondo.LEVEL >= 30)
		{
			num_max = 5;
		}
		if (generatoreMondo.LEVEL >= 40)
		{
			num_max = 6;
		}
		
		tipoNemico = UnityEngine.Random.Range(1,num_max);
		// The tier is also the hit count, the rigidbody mass and the divisor of speed in Update.
		numeroColpiPerMorire =  tipoNemico;
		ferimenti = 0;
		pietrificato = false;

		Color color = Color.green;

		if (tipoNemico == 2)
		{
			color = Color.red;
			transform.localScale = new Vector3(2.5f,2.5f,2.5f);
		}
		
		if (tipoNemico == 3)
		{
			color = Color.cyan;
			transform.localScale = new Vector3(3f,3f,3f);
		}
		if (tipoNemico == 4)
		{
			color = Color.yellow;
			transform.localScale = new Vector3(3.5f,3.5f,3.5f);
		}
		if (tipoNemico == 5)
		{
			color = Color.white;
			transform.localScale = new Vector3(4f,4f,4f);
		}
		


		// Only direct children are visited, and glow halos get half the tier colour.
		foreach (Transform child in transform)
		{
						if (child.renderer != null)
						{
								child.renderer.material.SetColor ("_Color", color);
						}

						if(child.gameObject.name.Contains("Spotlight"))
						{
							child.light.color = color;
						}
						if (child.gameObject.name.Contains("alone_lampeggiante"))
						{
							child.renderer.material.SetColor ("_TintColor", color/2f);
						}
		}

		rigidbody.mass = tipoNemico;
		light.color = color;
			
	}
	
	// Update is called once per frame
	void Update () {

		// The player is looked up again every frame, so an enemy spawned before the player still
		// finds it once it appears.
		if(obiettivo == null)
		{
						obiettivo = GameObject.Find("PROTAGONISTA");
		}
		if(obiettivo != null)
		{
						target = obiettivo.transform;
		}
	
		if (obiettivoPrigio != null && obiettivoPrigio.GetComponent<obiettivoPrigionieriController>().attivato)
		{
			if(intelligente)
			{
				// The player is only chased while its renderer is enabled.
				if(target!=null && target.gameObject.renderer.enabled)
				{
					agent.SetDestination(target.position);
					agent.Resume();
				}
				
			}else
			{
				if(target!=null)
				{
					Vector3 relativePos = target.transform.position - transform.position;
					Quaternion rotation = Quaternion.LookRotation(relativePos);
					transform.rotation = rotation;
					
					rigidbody.isKinematic = false;
					int speedFactor = tipoNemico;
					if (generatoreMondo.ENEMY_SPEED == generatoreMondo.ENEMY_SPEED_SLOW)
						speedFactor = speedFactor * 2;
					
					// Speed is 10 divided by the tier. A tier 2 enemy moves at 5 units per second,
					// or 2.5 when the slow setting doubles the divisor.
					rigidbody.velocity = relativePos.normalized*10/speedFactor;
				}
			}
		}
		
		if (obiettivoPrigio != null && !obiettivoPrigio.GetComponent<obiettivoPrigionieriController>().attivato && !rigidbody.isKinematic)
		{
						Vector3 relativePos = startPosition - transform.position;
						Quaternion rotation = Quaternion.LookRotation (relativePos);
						transform.rotation = rotation;
			
						rigidbody.isKinematic = false;
						int speedFactor = tipoNemico;
						if (generatoreMondo.ENEMY_SPEED == generatoreMondo.ENEMY_SPEED_SLOW)
								speedFactor = speedFactor * 2;

						// Within 10 units of the spawn point the enemy halts instead of steering
						// further.
						if (Vector3.Distance(startPosition, transform.position)<10f)
						{
							rigidbody.velocity=Vector3.zero;
						}else
						{
							rigidbody.velocity = relativePos.normalized*10/speedFactor;
						}
				}

	}

	void OnDestroy() {

			}
}
