using UnityEngine;

public class background : MonoBehaviour {
	
	private god globalgod;
	public float maxy=30;
	public float miny=-30;

	// Use this for initialization
	void Start () {
		// Needs exactly one object tagged "god" in the scene, or Update fails.
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.localPosition;
		pos.y -= globalgod.scrollspd * Time.deltaTime;
		if (pos.y<miny) {
			// Carries the overshoot past miny over to the top, e.g. maxy 30, miny -30, y -31 gives
			// 29.
			pos.y=maxy-(miny-pos.y);
		}
		transform.localPosition = pos;
	}
}
