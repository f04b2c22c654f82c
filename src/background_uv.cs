using UnityEngine;

public class background_uv : MonoBehaviour {
	
	private Vector2 uvoffset = new Vector2 (0.0f,0.0f);
	public float uvspd=3;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Offset grows without bound; with a repeating texture only its fractional part shows.
		uvoffset.y += uvspd*Time.deltaTime;
		renderer.material.SetTextureOffset("_MainTex",uvoffset);
	}
}
