/*
 * Spawns one effect prefab at this object's position and rotation, chosen by type, and schedules
 * that copy to be destroyed after a fixed delay. It then removes this spawner object. Types 0, 1,
 * 2, 3, 5000 and 10000 each have a branch; any other type spawns nothing and leaves the spawner
 * alive.
 */
using UnityEngine;

public class effects : MonoBehaviour {

	public int type;

	public GameObject bullet_hibana;
	public GameObject exp_min;
	public GameObject exp_sml;
	public GameObject exp_mid;
	public GameObject exp_big;
	public GameObject eff_heart;
	public GameObject exp_hero;


	void Start () {
		Vector3 pos = transform.position;
		Quaternion deg = transform.rotation;

		// type is read only here in Start, so callers set it right after Instantiate, before the
		// first frame runs.
		if(type == 0){
			GameObject copy = Instantiate(bullet_hibana,pos,deg) as GameObject;
			Destroy(copy,2f);
			Destroy(gameObject);
		}

		if(type == 1){
			GameObject copy = Instantiate(exp_min,pos,deg) as GameObject;
			Destroy(copy,2f);
			Destroy(gameObject);
		}

		if(type == 2){
			GameObject copy = Instantiate(exp_min,pos,deg) as GameObject;
			Destroy(copy,5f);
			Destroy(gameObject);
		}

		if(type == 3){
			GameObject copy = Instantiate(exp_mid,pos,deg) as GameObject;
			Destroy(copy,5f);
			Destroy(gameObject);
		}
		if(type == 5000){
			GameObject copy = Instantiate(eff_heart,pos,deg) as GameObject;
			Destroy(copy,0.5f);
			Destroy(gameObject);
		}
		if(type == 10000){
			GameObject copy = Instantiate(exp_hero,pos,deg) as GameObject;
			Destroy(copy,4f);
			Destroy(gameObject);
		}


	}

	void Update () {

	}
}
