using UnityEngine;

/// <summary>
/// The game's shared state, on the object tagged "god": scroll speed, play area, rank and score.
/// </summary>
public class god : MonoBehaviour {

	public float scrollspd = 1;
	// Half width and half height of the play area.
	public Vector2 haba = new Vector2(8,6);
	// Difficulty; enemies read it when they start.
	public float rank;
	public float grd;
	public int score;

	// Update is called once per frame
	void Update () {
		grd += Time.deltaTime;
	}

	public void plusscore (int ten) {
		score += ten;
	}
}
