/*
 * Makes an object pulse in size. Each frame it adds a sine offset (cosine on z) to each enabled
 * axis of its local scale, with a random phase per axis.
 */
using UnityEngine;


public class ondeggia : MonoBehaviour {


	public float velocity;
	public float grandezzaAggiunta;
	public bool cambiaX;
	public bool cambiaY;
	public bool cambiaZ;
	

	// Use this for initialization
	void Start () {
			// Axes left disabled keep a zero offset, so their scale never changes.
			modificaGrandezzaX = 0;
			modificaGrandezzaY = 0;
			modificaGrandezzaZ = 0;

			sfasamentoX = UnityEngine.Random.Range(-2f,2f);
			sfasamentoY = UnityEngine.Random.Range(-2f,2f);
			sfasamentoZ = UnityEngine.Random.Range(-2f,2f);
			
	}
	
	// Update is called once per frame
	void Update () {
		

			

			if(cambiaX)
				modificaGrandezzaX = Mathf.Sin(Time.time*velocity+sfasamentoX) * Time.deltaTime * grandezzaAggiunta;

			if(cambiaY)
				modificaGrandezzaY = Mathf.Sin(Time.time*velocity+sfasamentoY) * Time.deltaTime * grandezzaAggiunta;

			if(cambiaZ)
				modificaGrandezzaZ = Mathf.Cos(Time.time*velocity+sfasamentoZ) * Time.deltaTime * grandezzaAggiunta;
				
				Ondeggia();

	}
	
	float modificaGrandezzaX;
	float modificaGrandezzaY;
	float modificaGrandezzaZ;
	
	float sfasamentoX;
	float sfasamentoY;
	float sfasamentoZ;
	
	private void Ondeggia(){

			float x = transform.localScale.x;
			float y = transform.localScale.y;
			float z = transform.localScale.z;


				
				transform.localScale = new Vector3(x+modificaGrandezzaX,y+modificaGrandezzaY,z+modificaGrandezzaZ);

			
	}
}
