using UnityEngine;

/// <summary>
/// Mouse on the ground: worldPosition is the point at y 0 under the mouse, seen through the main
/// camera; premuto is true while the mouse button is held.
/// </summary>
public class GestioneMovimentiBersaglio : MonoBehaviour {

	public Vector3 worldPosition;
	public bool premuto;

	void Update () {
		Ray raggio = Camera.main.ScreenPointToRay (Input.mousePosition);
		Plane terreno = new Plane (Vector3.up, Vector3.zero);
		float distanza;
		if (terreno.Raycast (raggio, out distanza))
		{
			worldPosition = raggio.GetPoint (distanza);
		}
		premuto = Input.GetMouseButton (0);
	}
}
