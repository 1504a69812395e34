using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour {

	public Canvas scoreTextCanvas;
	private Text scoreText;

	// Use this for initialization
	void Start () {
		scoreText = scoreTextCanvas.GetComponentInChildren<Text> ();
		// ringCount is static, so it keeps the score from the scene that was just left.
		scoreText.text = "Your score = " +PlayerController.ringCount;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.anyKeyDown){
			Application.LoadLevel ("MainScene");
		}

	}
}
