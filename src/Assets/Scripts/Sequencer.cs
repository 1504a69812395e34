using System;
using System.Collections.Generic;
using UnityEngine;

public class Sequencer : MonoBehaviour {

	public static Sequencer instance;
	public Transform tileSpawnPoint;//new tile will appear
	public List<Tile> tiles= new List<Tile>();
	private int previousIndex = -1;//used to make sure not to repete level

	// Use this for initialization
	void Start () {
		instance = this;
		NextTile ();
	}
	
	public void NextTile(){
		int index = UnityEngine.Random.Range (0, tiles.Count);
		// Rerolls until the tile differs from the last one. With a single tile the loop is
		// skipped, since it could never end. An empty list throws at the indexing below.
		while (index == previousIndex && tiles.Count > 1) {
			index = UnityEngine.Random.Range (0, tiles.Count);
		}
		var go = Instantiate(tiles[index].gameObject,tileSpawnPoint.position,tileSpawnPoint.rotation);
		go.SetActive (true);
		previousIndex = index;

	}

}
