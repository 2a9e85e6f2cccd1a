using UnityEngine;

/// <summary>
/// On-screen button of the game scene, pressed through its key: Space on GUIButtonFire, E on
/// GUIButtonDirection.
/// </summary>
public class GestioneTouchButton : MonoBehaviour {

	public KeyCode tasto;

	public bool premuto {
		get { return Input.GetKey (tasto); }
	}
}
