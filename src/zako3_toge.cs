/*
 * Enemy that flies along its local x at spd and, for its first 3 seconds, turns toward the hero by
 * up to rolspd*60 degrees per second, then keeps that heading until destroyed after 15 seconds.
 */
using UnityEngine;

public class zako3_toge : MonoBehaviour {

	public teki_kihon cmp;
	public float spd = 6;

	public float rolspd = 3;

	float grd;

	public GameObject nakami;

	public float rol;

	// Use this for initialization
	void Start () {
		Destroy(gameObject,15);
		rol =  transform.rotation.eulerAngles.z;
	}

	// Update is called once per frame
	void Update () {
		grd += Time.deltaTime;

		partsmove ();

		transform.Translate(spd * Time.deltaTime,0,0);
		homing();


	}

	void partsmove () {
		nakami.transform.Rotate(720*Time.deltaTime,0,0);
	}

	void homing () {
		if(grd < 3){
			rol = Mathf.MoveTowardsAngle(rol,cmp.zkakudohero(),rolspd * Time.deltaTime *60);
		}
		transform.rotation = Quaternion.Euler(0,0,rol);
	}
}
