using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Effects shared by the game scripts; each one is a scene object that removes itself shortly
/// after.
/// </summary>
public static class ServizioGenerico {

	/// <summary>
	/// A flash of light of the given colour and size at the point.
	/// </summary>
	public static void creaCerchioEsploso (Vector3 posizione, Quaternion rotazione, float grandezza, Color colore)
	{
		GameObject cerchio = new GameObject ("cerchioEsploso");
		cerchio.transform.position = posizione;
		cerchio.transform.rotation = rotazione;
		cerchio.transform.localScale = new Vector3 (grandezza, grandezza, grandezza);
		Light luce = cerchio.AddComponent<Light> ();
		luce.color = colore;
		luce.range = grandezza;
		Object.Destroy (cerchio, 0.5f);
	}

	/// <summary>
	/// A handful of fragments with the given material, flung out from the point.
	/// </summary>
	public static void creaEsplosione (GameObject frammento, Vector3 posizione, Material materiale)
	{
		for (int i=0; i<8; i++)
		{
			GameObject pezzo = (GameObject)Object.Instantiate (frammento, posizione, Quaternion.identity);
			pezzo.renderer.material = materiale;
			pezzo.rigidbody.velocity = new Vector3 (Random.Range (-10f, 10f), Random.Range (5f, 15f), Random.Range (-10f, 10f));
			Object.Destroy (pezzo, 1f);
		}
	}

	/// <summary>
	/// A floating text that moves at the given velocity.
	/// </summary>
	public static void creaGUIvolatile (Vector3 posizione, Vector3 velocita, string testo)
	{
		GameObject scritta = new GameObject ("GUIvolatile");
		scritta.transform.position = posizione;
		scritta.AddComponent<Text> ().text = testo;
		Rigidbody corpo = scritta.AddComponent<Rigidbody> ();
		corpo.useGravity = false;
		corpo.velocity = velocita;
		Object.Destroy (scritta, 1f);
	}
}
