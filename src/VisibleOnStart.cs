using UnityEngine;

public class VisibleOnStart : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Turns the renderer on when play begins, so it can stay off in the editor.
		GetComponent<MeshRenderer> ().enabled = true;
	}
	
}
