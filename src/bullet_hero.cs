/*
 * Moves a hero projectile along its local x axis each frame, and type sets its lifetime and
 * behaviour. Type 0 lives three seconds and type 2 lives 0.11 seconds, and both are destroyed on
 * leaving the play area. Type 1 is a bomb that lives 0.2 seconds and spins its nakami child
 * instead.
 */
using UnityEngine;

public class bullet_hero : MonoBehaviour {
	public god globalgod;
	public float spd=6;
	public float atk=10;
	public float rol;
	public int type;
	private float grd;
	public Transform nakami;

	// Use this for initialization
	void Start () {
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		if (type==0) {
			Destroy(gameObject, 3f);
		}
		if (type==1) {
			Destroy(gameObject, 0.2f);
		}
		if (type==2) {
			Destroy(gameObject, 0.11f);
		}
	}

	void FixedUpdate () {
		if (gameObject.GetComponent<Rigidbody>() != null) {
			// Stops the rigidbody from sleeping while it is moved by its transform rather than by
			// physics.
			rigidbody.WakeUp ();
		}
	}
	// Update is called once per frame
	void Update () {
		grd += Time.deltaTime;
		if(type == 0){
			koudou_bullet1();
		}
		if (type == 1) {
			koudou_bomb();
		}
		if (type == 2) {
			koudou_bullet2();
		}
	}

	void koudou_bullet1 () {
		transform.Translate(spd*Time.deltaTime,0,0);
		outdestroy();
	}

	void koudou_bullet2 () {
		transform.Translate(spd*Time.deltaTime,0,0);
		outdestroy();
	}

	void koudou_bomb () {
		transform.Translate(spd*Time.deltaTime,0,0);
		nakami.Rotate(new Vector3(0, 0, 360) * Time.deltaTime);
	}

	void outdestroy(){
		Vector3 pos = transform.position;
		// The play area is ±haba on each axis, plus a two-unit margin.
		if (pos.x < -globalgod.haba.x-2 || pos.x > globalgod.haba.x+2 ||
		pos.y < -globalgod.haba.y-2 || pos.y > globalgod.haba.y+2) {
			Destroy(gameObject);
		}
	}
}
