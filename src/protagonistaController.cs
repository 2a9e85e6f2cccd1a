/*
 * Controls the player each frame. While the movimento_protagonista control is pressed, the player
 * turns and moves toward the world point it supplies, and a walk marker is shown there. The
 * direction button toggles the captive target's attivato flag, but only when the movement control
 * isn't held and that point is within distanzaAggancio. The fire button spawns projectiles from
 * the cannon. Both actions are rate limited by Time.time stamps, and touching an enemy sets the
 * global game-over flag unless the level is finished.
 */
using UnityEngine;

public class protagonistaController : MonoBehaviour {

	private GameObject guiButtonDirezione;
	private GameObject guiButtonFire;

	private GameObject bersaglio;
	public float distanzaAggancio;

	public float fireRate = 0.01f; // rapidità di sparo
	public float fireRateObiettivo = 0.01f; // rapidità di agganciare i prigionieri
	public GameObject projectile;
	private float nextFire = 0.0f;
	private float nextFireObiettivo = 0.0f;

	private GameObject cannone;

	// Use this for initialization
	void Start () {
				guiButtonDirezione = GameObject.Find ("GUIButtonDirection");
				guiButtonFire = GameObject.Find ("GUIButtonFire");
				bersaglio = GameObject.Find ("movimento_protagonista");
				cannone = GameObject.Find ("cannone");
				projectile = (GameObject)Resources.Load("prefabs/sparoGenerico");

				// These lines overwrite the field initialisers and any inspector values, so the
				// effective rates are 0.05 and 0.5 seconds.
				fireRate = 0.05f; // rapidità di sparo
				fireRateObiettivo = 0.5f; // rapidità di agganciare i prigionieri
	}
	
	// Update is called once per frame
	void Update () {
		
		// Bersagli
		moveWithTarget ();
		gestioneBottoni ();
	}
	
	private void moveWithTarget(){
		
		if (bersaglio != null)
		{
			GameObject cubo = GameObject.Find("obiettivo_camminata");

				if(cubo != null)
				{
						cubo.renderer.enabled = true;
						cubo.light.enabled = true;
						cubo.transform.position = bersaglio.GetComponent<GestioneMovimentiBersaglio>().worldPosition;
						// The marker is flattened to the player's height so the look rotation
						// stays horizontal.
						cubo.transform.position = new Vector3(cubo.transform.position.x, transform.position.y, cubo.transform.position.z);
				
			
						Vector3 relativePos = cubo.transform.position - transform.position;
			
						Quaternion rotation = Quaternion.LookRotation(relativePos);
						transform.rotation = rotation;
			
			
						if(bersaglio.GetComponent<GestioneMovimentiBersaglio>().premuto)
						{
							// Velocity equals the offset, so speed grows with distance: a point 8
							// units away moves the player at 8 units per second.
							rigidbody.velocity = relativePos;
						}else
						{
							rigidbody.velocity = Vector3.zero;
							rigidbody.angularVelocity = Vector3.zero;
						}
				}
			
			
			
		}else
		{
			GameObject cubo = GameObject.Find("obiettivo_camminata");

			if(cubo != null)
			{
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				cubo.renderer.enabled = false;
				cubo.light.enabled = false;
			}
		}
		
	}
	
	void OnCollisionEnter (Collision collision) {
		
		foreach (ContactPoint contact in collision.contacts) {
			// Enemy contacts are ignored once quadro_finito is set.
			if ( contact.otherCollider.name.ToLower().Contains("nemico") && !gameLogicController.quadro_finito )
			{
				
				gameLogicController.gameOver = true;
				break;
				
			}
			
		}
		
	}

	private void gestioneBottoni(){

		if (!gameLogicController.quadro_finito) {
						if (guiButtonDirezione != null && guiButtonDirezione.GetComponent<GestioneTouchButton> ().premuto) {
								
								print ("promuto cazzo");
								
								if (bersaglio != null) {
										if (bersaglio.GetComponent<GestioneMovimentiBersaglio> ().premuto == false) {

												// A held button toggles the target at most once per
												// fireRateObiettivo (0.5 seconds), so it flips
												// repeatedly at that period.
												if (Time.time > nextFireObiettivo) {

														GameObject cubo = GameObject.Find ("obiettivo_prigionieri");

														if (cubo != null) {

																if (Vector3.Distance (transform.position, bersaglio.GetComponent<GestioneMovimentiBersaglio> ().worldPosition) < distanzaAggancio) {
																		cubo.renderer.enabled = true;
																		cubo.light.enabled = true;

																		cubo.GetComponent<obiettivoPrigionieriController> ().attivato = !cubo.GetComponent<obiettivoPrigionieriController> ().attivato;

																		nextFireObiettivo = Time.time + fireRateObiettivo;
																}
														}
												}

										}
								}
						}
		
			if (guiButtonFire != null && guiButtonFire.GetComponent<GestioneTouchButton>().premuto)
			{
				print ("promuto fire");
				
				if(cannone != null && projectile != null)
				{
					// With fireRate 0.05, a held fire button spawns up to 20 projectiles per
					// second, and no more than one per frame.
					if (Time.time > nextFire)
					{
						Instantiate(projectile, cannone.transform.position, transform.rotation);
						nextFire = Time.time + fireRate;
					}
				}
				
			}
		}
	}
}
