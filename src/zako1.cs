/*
 * Movement and one-time firing for a common enemy, driven by teki_kihon.type. In Start, types 1-4
 * and 6-10 follow a named iTween path over 4 or 6 seconds; in Update, types 100-104 move in
 * straight lines after sinking to z 0. Once on screen with rank above 45, it spawns one
 * bulletspawner aimed at the hero and configured from the rank read in Start. It is destroyed
 * after 15 seconds.
 */
using UnityEngine;

public class zako1 : MonoBehaviour {



	public teki_kihon cmp;

	public float spd = 6;


	public god globalgod;

	private float nowrank;

	public GameObject shot;
	private bool shotted;
	private float sct;


	private float grd;
	public GameObject body;


	// Use this for initialization
	void Start () {
		if(cmp.type == 1){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_x_left"),
			"time",4,
			"easetype",iTween.EaseType.easeOutSine));
		}
		if(cmp.type == 2){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_x_right"),
			"time",4,
			"easetype",iTween.EaseType.easeOutSine));
		}

		if(cmp.type == 3){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_s2_left"),
			"time",4,
			"easetype",iTween.EaseType.easeOutSine));
		}
		if(cmp.type == 4){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_s2_right"),
			"time",4,
			"easetype",iTween.EaseType.easeOutSine));
		}

		if(cmp.type== 6){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_s_right"),
			"time",4,
			"easetype",iTween.EaseType.easeOutSine));
		}
		if(cmp.type == 7){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_s_left"),
			"time",4,
			"easetype",iTween.EaseType.easeOutSine));
		}

		if(cmp.type == 8){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_j_left1"),
			"time",6,
			"easetype",iTween.EaseType.easeOutSine));
		}
		if(cmp.type == 9){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_j_left2"),
			"time",6,
			"easetype",iTween.EaseType.easeOutSine));
		}
		if(cmp.type == 10){
			iTween.MoveTo(gameObject,iTween.Hash(
			"path",iTweenPath.GetPath("path_j_left3"),
			"time",6,
			"easetype",iTween.EaseType.easeOutSine));
		}




		// Rank is sampled once, so later rank changes do not affect this enemy's shot.
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		nowrank = globalgod.rank;
		Destroy(gameObject,15);
	}

	void shoot_the_bullet () {
		Vector3 pos = transform.position;
		Quaternion deg = Quaternion.Euler(0,0,cmp.zkakudohero());
		GameObject copy = Instantiate(shot,pos,deg) as GameObject;
		// Parented, so the spawner follows the enemy.
		copy.transform.parent = gameObject.transform;
		bulletspawner kankei = copy.GetComponent<bulletspawner>();

		kankei.autodeath = 1;


		// Example: rank 150 skips the first two tiers and gets type 0, speed 6.5, spread 8 and
		// firerate 0.7; above 180 the tiers switch to type 2 with autodeath 3.
		if(nowrank <=60){
			kankei.type = 0;
			kankei.spread = 1;
			kankei.bulletspeed = 5;
			kankei.firerate = 1.1f;
		}else if(nowrank <= 120){
			kankei.type = 0;
			kankei.spread = 3;
			kankei.bulletspeed = 5;
			kankei.firerate = 0.7f;
		}else if(nowrank <= 180){
			kankei.type = 0;
			kankei.bulletspeed = 6.5f;
			kankei.spread = 8;
			kankei.firerate = 0.7f;
		}else if(nowrank <= 240){
			kankei.autodeath = 3;
			kankei.type = 2;
			kankei.bulletspeed = 7f;
			kankei.spread = 9;
			kankei.firerate = 0.8f;
		}else if(nowrank <= 360){
			kankei.autodeath = 3;
			kankei.type = 2;
			kankei.bulletspeed = 7.5f;
			kankei.spread = 10;
			kankei.firerate = 0.5f;
		}else if(nowrank > 360){
			kankei.autodeath = 3;
			kankei.type = 2;
			kankei.bulletspeed = 8;
			kankei.spread = 20;
			kankei.firerate = 0.3f;
		}
	}






	
	// Update is called once per frame
	void Update () {
		zako1move();
		partsmove();


	}

	void zako1move () {
		Vector3 pos = transform.position;
		grd += Time.deltaTime;


		//ただ直進
		if(cmp.type == 100){
		float spd2 = spd;
		if(pos.z > 0){
			spd2 = 0;
			pos.z -= 20 * Time.deltaTime;
		}
		pos.y -= spd2 * Time.deltaTime;
		}

		if(cmp.type == 101){
		float spd2 = spd;
		if(pos.z > 0){
			spd2 = 0;
			pos.z -= 20 * Time.deltaTime;
		}
		pos.y -= spd2 * Time.deltaTime;
		}

		if(cmp.type == 102){
		float spd2 = spd;
		if(pos.z > 0){
			spd2 = 0;
			pos.z -= 20 * Time.deltaTime;
		}
		pos.x -= spd2 * Time.deltaTime;
		}

		if(cmp.type == 103){
		float spd2 = spd;
		if(pos.z > 0){
			spd2 = 0;
			pos.z -= 20 * Time.deltaTime;
		}
		pos.x += spd2 * Time.deltaTime;
		}

		// Type 104 only moves in z: it sinks to 0, then after 4 seconds keeps sinking at 20 per
		// second.
		if(cmp.type == 104){
		if(pos.z > 0){
			pos.z -= 20 * Time.deltaTime;
		}

		if(grd>4){
			pos.z -= 20 * Time.deltaTime;
		}
		}





		// shotted limits each enemy to one bulletspawner; at rank 45 or below it never fires.
		if( !shotted){
			if(cmp.checkgamennai() && nowrank > 45){
				shotted = true;
				shoot_the_bullet();
			}
		}




		transform.position = pos;
	}

	void partsmove () {
		// Turns at 128 degrees per second about y and 360 about z.
		body.transform.Rotate(new Vector3(0,128,360) * Time.deltaTime);
	}
}
