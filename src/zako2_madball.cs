/*
 * Enemy with two roles picked by hontai: 0 is the main body that descends and spins, and 1 is a
 * bit that fires. Both read rank once in Start, and above rank 300 the enemy's life is raised by
 * half.
 */
using UnityEngine;

public class zako2_madball : MonoBehaviour {


	public float spd = 3;

	public teki_kihon cmp;
	public GameObject shot;
	private float grd;

	public god globalgod;
	private float nowrank;

	public int hontai = 0;
	public Transform body;

	// Use this for initialization
	void Start () {
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		nowrank = globalgod.rank;

		if(nowrank > 300){
			cmp.life *= 1.5f;
		}
	}



	// Update is called once per frame
	void Update () {
		if(hontai == 0){hontaimove();}
		if(hontai == 1){bitsmove();}
	}

	void hontaimove () {
		Vector3 pos = transform.position;

		float spd2 = spd;
		// While z is above 0 the body only sinks toward z 0 at 10 per second; after that it falls
		// at spd, and below y -3 it also sinks in z again.
		if(pos.z > 0){
			spd2 = 0;
			pos.z -= 10 * Time.deltaTime;
		}
		pos.y -= spd2* Time.deltaTime;

		if(pos.y<-3){
			pos.z -= 10 * Time.deltaTime;
		}


		transform.position = pos;


		body.Rotate(new Vector3(0,0,360)*0.5f*Time.deltaTime);
	}

	void bitsmove () {
		grd += Time.deltaTime;

		// A bit fires every 1.5 seconds, but only while z is within (-1, 0.5) and y is above -1.
		// grd resets only when it fires, so a bit that was waiting fires on the first frame the
		// conditions hold. Its shot keeps the bit's z rotation.
		if(grd>1.5f){
		if(transform.position.z <0.5f){
		if(transform.position.y >-1f){
		if(transform.position.z >-1f){
			Vector3 pos = transform.position;
			Quaternion deg = Quaternion.Euler(0,0,transform.rotation.eulerAngles.z);
			GameObject copy = Instantiate(shot,pos,deg) as GameObject;
			copy.transform.parent = gameObject.transform;
			bulletspawner kankei = copy.GetComponent<bulletspawner>();

			if(nowrank <= 60){
				kankei.type = 1;
				kankei.firerate = 0.38f;
				kankei.bulletspeed = 5;
			}else if(nowrank <= 120){
				kankei.type = 1;
				kankei.firerate = 0.33f;
				kankei.bulletspeed = 5.5f;
			}else if(nowrank <= 180){
				kankei.type = 1;
				kankei.firerate = 0.28f;
				kankei.bulletspeed = 5.5f;
			}else if(nowrank <= 240){
				kankei.type = 1;
				kankei.firerate = 0.2f;
				kankei.bulletspeed = 6f;
			}else if(nowrank <= 300){
				kankei.type = 1;
				kankei.autodeath = 0.4f;
				kankei.firerate = 0.1f;
				kankei.bulletspeed = 6f;
			}else if(nowrank <= 360){
				kankei.type = 1;
				kankei.autodeath = 0.3f;
				kankei.firerate = 0.05f;
				kankei.bulletspeed = 6.5f;
			}else{
				kankei.type = 1;
				kankei.autodeath = 0.2f;
				kankei.firerate = 0.03f;
				kankei.bulletspeed = 10;
			}
			grd = 0;
		}}}}
	}
}
