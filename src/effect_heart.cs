/*
 * Nudges the object's start position by a random amount up to 0.3 on each axis, then sways the
 * nakami child sideways while it rises at one unit per second.
 */
using UnityEngine;

public class effect_heart : MonoBehaviour {

	private float grd;

	public GameObject 	nakami;
	 Vector3 pos = new Vector3(0f,0f,0f);

	void Start () {

		float haba = 0.3f;
		transform.position += new Vector3(Random.Range(-haba,haba),Random.Range(-haba,haba),Random.Range(-haba,haba));
	}

	void Update () {
		grd += Time.deltaTime;

		pos.x = Mathf.Sin(grd*5)*0.3f;
		pos.y += Time.deltaTime;

		nakami.transform.localPosition = pos;
	}
}
