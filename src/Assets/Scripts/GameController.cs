using UnityEngine;

public class GameController : MonoBehaviour {


	// Update is called once per frame
	void Update () {

		// GetKey is true every frame the key is held; Quit is ignored in the Editor.
		if(Input.GetKey("escape")){
			Application.Quit();
		}

	}
}
