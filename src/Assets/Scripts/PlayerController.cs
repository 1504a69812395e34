/*
 * Drives the player in the main scene: each frame it refreshes the star and lives labels, loads
 * the GameOver scene once lives reach zero, shifts the player along z while left or right keys are
 * held, and jumps on a key press. Trigger contacts are dispatched by the exact name of the other
 * object: named spheres and obstacles play a matching clip and are removed, "Collectible" raises
 * the score, "GameOverObstacle" costs a life, and the two walls push the player back. The score
 * lives in a static field so GameOverController can still read it after the scene change.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Added to z once per frame while a key is held, with no Time.deltaTime scaling, so at 60
	/// frames per second the player moves 1200 units a second.
	/// </summary>
	public float movementOffset = 20f;//သူကHorizatanlကို RightရောLeftရောpိုသွားဖို့
	/// <summary>
	/// The jump teleports the player upward by this amount in one frame rather than applying a
	/// force.
	/// </summary>
	public float jumpHeight = 10f;//Playerခုန်တက်တဲ့အမြင့်

	//collision clips
	public AudioClip jumpSound;
	public AudioClip ringSound;
	public AudioClip obstacleSound;
	public AudioClip collectibleSound;
	public AudioClip deathSound;

	//Collision of spheres
	public AudioClip Collect01;
	public AudioClip Collect02;
	public AudioClip Collect03;
	public AudioClip Collect04;
	public AudioClip Collect05;
	public AudioClip Collect06;
	public AudioClip Collect07;
	public AudioClip Collect08;
	public AudioClip Collect09;
	public AudioClip Collect10;
	public AudioClip Collect11;
	public AudioClip Collect12;
	public AudioClip Collect13;
	public AudioClip Collect14;
	public AudioClip Collect15;

	//Collision of Hurt
	public AudioClip Hurt01;
	public AudioClip Hurt02;
	public AudioClip Hurt03;
	public AudioClip Hurt04;
	public AudioClip Hurt05;
	public AudioClip Hurt06;
	public AudioClip Hurt07;
	public AudioClip Hurt08;
	public AudioClip Hurt09;
	public AudioClip Hurt10;
	public AudioClip Hurt11;
	public AudioClip Hurt12;
	public AudioClip Hurt13;
	public AudioClip Hurt14;
	public AudioClip Hurt15;

	//Lives and stars
	public Canvas scoreTextCanvas;
	public Canvas livesTextCanvas;
	private Text scoreText;
	private Text livesText;
	public AudioSource speaker;
	/// <summary>
	/// Static so the score survives loading the GameOver scene; Start sets it back to zero for each
	/// new run.
	/// </summary>
	public static int ringCount;
	public int lives = 3;

	/// <summary>
	/// Overwrites any inspector value of speaker, so the main camera must carry an AudioSource, and
	/// each canvas needs a Text in its children.
	/// </summary>
	void Start () {
		speaker = Camera.main.GetComponent<AudioSource> ();
		ringCount = 0;
		lives = 3;
		scoreText = scoreTextCanvas.GetComponentInChildren<Text> ();
		livesText = livesTextCanvas.GetComponentInChildren<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Labels update only while lives are positive; exactly zero loads GameOver, and a negative
		// count would do neither.
		if (lives > 0) {
			scoreText.text = "Stars = " +ringCount;
			livesText.text = "Lives = " +lives;
		} else if (lives == 0) {
			Application.LoadLevel ("GameOver"); 
		}

		// Both directions are checked independently, so holding left and right together moves +20
		// then -20, leaving the player in place.
		if(Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)){
			Vector3 tempPos = this.transform.position;
			tempPos.z = tempPos.z + movementOffset;//Move Left
			this.transform.position = tempPos;
		}
		if(Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)){
			Vector3 tempPos = this.transform.position;
			tempPos.z = tempPos.z - movementOffset;
			this.transform.position = tempPos;
		}
		//Jumping
		if(Input.GetKeyDown(KeyCode.W)||Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.Space)){
			// GetKeyDown is true only on the frame of the press, so holding the key does not
			// repeat the jump.
			Vector3 tempPos = this.transform.position;
			tempPos.y = tempPos.y + jumpHeight;
			this.transform.position = tempPos;
			speaker.PlayOneShot (jumpSound);
		}

	}
		
	//Collissions
	void OnTriggerEnter(Collider col){
	
		// Names are compared exactly and case-sensitively; a collider with any other name falls
		// through every branch and nothing happens.
		if(col.name == "Sphere"){
			speaker.PlayOneShot (ringSound);
			Destroy (col.gameObject);
		} else if(col.name == "Sphere01"){
			speaker.PlayOneShot (Collect01);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere02"){
			speaker.PlayOneShot (Collect02);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere03"){
			speaker.PlayOneShot (Collect03);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere04"){
			speaker.PlayOneShot (Collect04);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere05"){
			speaker.PlayOneShot (Collect05);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere06"){
			speaker.PlayOneShot (Collect06);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere07"){
			speaker.PlayOneShot (Collect07);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere08"){
			speaker.PlayOneShot (Collect08);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere09"){
			speaker.PlayOneShot (Collect09);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere10"){
			speaker.PlayOneShot (Collect10);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere11"){
			speaker.PlayOneShot (Collect11);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere12"){
			speaker.PlayOneShot (Collect12);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere13"){
			speaker.PlayOneShot (Collect13);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere14"){
			speaker.PlayOneShot (Collect14);
			Destroy (col.gameObject);
		}else if(col.name == "Sphere15"){
			speaker.PlayOneShot (Collect15);
			Destroy (col.gameObject);
		}else if(col.name == "Collectible"){
			// Only "Collectible" raises the score; the numbered spheres just play a sound and
			// disappear.
			ringCount = ringCount + 1;
			Debug.Log ("RingCount = " +ringCount);
			speaker.PlayOneShot (collectibleSound);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle"){
			speaker.PlayOneShot (obstacleSound);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle01"){
			speaker.PlayOneShot (Hurt01);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle02"){
			speaker.PlayOneShot (Hurt02);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle03"){
			speaker.PlayOneShot (Hurt03);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle04"){
			speaker.PlayOneShot (Hurt04);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle05"){
			speaker.PlayOneShot (Hurt05);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle06"){
			speaker.PlayOneShot (Hurt06);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle07"){
			speaker.PlayOneShot (Hurt07);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle08"){
			speaker.PlayOneShot (Hurt08);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle09"){
			speaker.PlayOneShot (Hurt09);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle10"){
			speaker.PlayOneShot (Hurt10);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle11"){
			speaker.PlayOneShot (Hurt11);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle12"){
			speaker.PlayOneShot (Hurt12);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle13"){
			speaker.PlayOneShot (Hurt13);
			Destroy (col.gameObject);
		} else if(col.name == "Obstacle14"){
			speaker.PlayOneShot (Hurt14);
			Destroy (col.gameObject);
		} else if(col.name == "GameOverObstacle"){
			speaker.PlayOneShot (deathSound);
			Destroy (col.gameObject);
			// The only place lives decrease, one per GameOverObstacle touched.
			lives--;
		}
		//Teleportation of the Player when he reches the end of the plain
		else if (col.name == "WallLeft") {
			// WallLeft moves the player 10 units toward negative z, opposite to the Left key's
			// step.
			Vector3 tempPos = this.transform.position;
			tempPos.z = tempPos.z - 10f;
			this.transform.position = tempPos;
		}
		else if (col.name == "WallRight") {
			// WallRight moves the player 10 units toward positive z, opposite to the Right key's
			// step.
			Vector3 tempPos = this.transform.position;
			tempPos.z = tempPos.z + 10f;
			this.transform.position = tempPos;
		}
	}

}
