using UnityEngine;

public class Tile : MonoBehaviour {

	public float moveSpeed = 10f;//Tje speed of my tile

	public float destroyAtZ = -30f;

	// Update is called once per frame
	void Update () {
		transform.position += Vector3.left * Time.deltaTime * moveSpeed; //Left because they are facing left
		// The position is tested on x, the axis tiles travel along. Each removed tile spawns
		// exactly one new one.
		if(transform.position.x < destroyAtZ){ //to remove them after crossing a certain amountof distance
			Destroy (gameObject);
			Sequencer.instance.NextTile ();
		}
	}
}
