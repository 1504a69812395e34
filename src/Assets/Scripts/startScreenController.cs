using UnityEngine;

public class startScreenController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// anyKey stays true while a key is held, so the load happens on the first such frame.
		if (Input.anyKey) {
			Application.LoadLevel ("MainScene");
		}

	}
}
