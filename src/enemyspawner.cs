/*
 * Invisible marker that drifts along spd at ten times its value per second. Once it is within 2
 * units beyond the bounds in god.haba, with z below 20, it instantiates one zako carrying its type
 * and stops moving. It destroys itself once that enemy is gone.
 */
using UnityEngine;

public class enemyspawner : MonoBehaviour {

	public god globalgod;

	public GameObject zako;
	public int type;
	public GameObject spawned;
	private bool born;

	public Vector3 spd = new Vector3(1,0,0);

	public float bai = 1;

	void Start () {
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		this.renderer.enabled = false;
	}

	void zakospawn () {
		Vector3 pos = transform.position;
		Quaternion rot = transform.rotation;
		if(!born){
			spawned = Instantiate(zako,pos,rot) as GameObject;
			spawned.GetComponent<teki_kihon>().type = type;
			born = true;
		}
	}

	void zakodead () {
		// A destroyed spawned object compares as null in Unity, so !spawned turns true after the
		// enemy dies.
		if(born && !spawned){
			Destroy(gameObject);
		}
	}



	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		if(!born){
			pos += spd * Time.deltaTime * 10;
		}
		transform.position = pos;


		if(	pos.x > -globalgod.haba.x-2 && pos.x < globalgod.haba.x+2 &&
			pos.y > -globalgod.haba.y-2 && pos.y < globalgod.haba.y+2 && pos.z<20)
			{
			zakospawn();
		}

		zakodead();
	}
}
