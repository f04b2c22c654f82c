/*
 * Enemy that eases to z 0 over 0.6 seconds and turns to face the hero until it first appears on
 * screen. It then fires once from two points and keeps that heading. The rank read at Start sets
 * its bullet settings and, above 300, raises life by half; it is destroyed after 15 seconds.
 */
using UnityEngine;

public class zako4_kani : MonoBehaviour {



	public teki_kihon cmp;

	public float spd = 6;


	public god globalgod;

	private float nowrank;

	public GameObject shot;
	public Transform shootpoint1;
	public Transform shootpoint2;
	private int shotted = 0;
	private float sct;


	private float grd;
	public GameObject body;
	private float yoko;

	// Use this for initialization
	void Start () {



		iTween.MoveTo(gameObject,iTween.Hash(
			"z",0f,
			"time",0.6,
			"easetype",iTween.EaseType.easeOutSine));



		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		nowrank = globalgod.rank;
		Destroy(gameObject,15);

		if(nowrank > 300){
			cmp.life *= 1.5f;
		}
	}

	/// <summary>
	/// Both spawners take this enemy's rotation, not the shoot point's, and are parented to the
	/// enemy. Example: rank 200 gives type 0, autodeath 0.5, spread 6, firerate 0.05 and speed 7.
	/// </summary>
	void shoot_the_bullet (Transform pos) {
		Quaternion deg = transform.rotation;
		GameObject copy = Instantiate(shot,pos.position,deg) as GameObject;
		copy.transform.parent = gameObject.transform;
		bulletspawner kankei = copy.GetComponent<bulletspawner>();

		if(nowrank <=120){
			kankei.type = 0;
			kankei.autodeath = 0.3f;
			kankei.spread = 3;
			kankei.firerate = 0.1f;
			kankei.bulletspeed = 6;
		}else if(nowrank <= 240){
			kankei.type = 0;
			kankei.autodeath = 0.5f;
			kankei.spread = 6;
			kankei.firerate = 0.05f;
			kankei.bulletspeed = 7;
		}else if(nowrank <= 360){
			kankei.type = 1;
			kankei.autodeath = 0.4f;
			kankei.spread = 12;
			kankei.firerate = 0.08f;
			kankei.bulletspeed = 7;
		}else{
			kankei.type = 1;
			kankei.autodeath = 0.75f;
			kankei.spread = 12;
			kankei.firerate = 0.07f;
			kankei.bulletspeed = 10;
		}
	}






	
	// Update is called once per frame
	void Update () {
		zako4move();
		partsmove();


	}

	void zako4move () {
		Vector3 pos = transform.position;
		grd += Time.deltaTime;


		// Only type 0 moves here: after 4 seconds it sinks in z at 20 per second.
		if(cmp.type == 0){
			if(grd>4){
				pos.z -= 20 * Time.deltaTime;
			}
		}


		if(shotted == 0 && cmp.checkgamennai()){
				shotted = 1;
				shoot_the_bullet(shootpoint1);
				shoot_the_bullet(shootpoint2);
		}




		if(shotted == 0){
		transform.rotation = Quaternion.Euler(0,0,cmp.zkakudohero());
		}
		transform.position = pos;
	}

	void partsmove () {
		yoko += Time.deltaTime;
	}
}
