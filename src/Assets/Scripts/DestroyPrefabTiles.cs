using UnityEngine;

public class DestroyPrefabTiles : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes this object on its first frame, before any Update runs.
		Destroy (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
