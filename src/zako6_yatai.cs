/*
 * Enemy with two roles set by partstype: 0 moves the object sideways at a rank-based speed, while
 * 1 and above fire one delayed burst from a bulletspawner. Rank is read once in Start, so later
 * rank changes do not affect this object. Above rank 300 its life grows by half, and it is
 * destroyed after 20 seconds.
 */
using UnityEngine;
using System.Collections;

public class zako6_yatai : MonoBehaviour {
	
	public teki_kihon cmp;
	
	float nowrank=0;
	public god globalgod;
	public int partstype=0;
	public GameObject childrenn;
	float grd=0;
	public GameObject shot;
	public Transform center;
	bool shotted=false;
	public float spd=2.0f;
	
	// Use this for initialization
	void Start () {
		
		globalgod=GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		nowrank=globalgod.rank;
		Destroy(gameObject,20f);
		if( nowrank>300 )cmp.life*=1.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if( partstype==0)
		{
			bokan();
		}
		if( partstype>=1)
		{
			koki();
		}
	}
	
	void bokan(){
		// Example: rank 150 fails the first two tests and moves at 4.5 units per second along
		// local x.
		if(nowrank<=60)spd=4f;
		else if(nowrank<=120)spd=4.2f;
		else if(nowrank<=180)spd=4.5f;
		else if(nowrank<=240)spd=4.6f;
		else if(nowrank<=360)spd=5f;
		else if(nowrank>360)spd=5f;

		transform.Translate( new Vector3(spd,0,0)*Time.deltaTime);

		// Once every child under childrenn is gone, life is capped at 100, so the remaining body
		// takes less to destroy.
		if(childrenn.transform.childCount==0 && cmp.life>100)
		{
			cmp.life=100;
		}
	}
	
	void koki(){
		// grd is zero only before its first increment, so each part starts one coroutine; types
		// 1–4 delay 0, 0.2, 0.4 and 0.6 seconds, and other types never fire.
		if( partstype==1 && grd==0 )StartCoroutine( shoot_the_bullet(0f,0));
		if( partstype==2 && grd==0 ){
			StartCoroutine( shoot_the_bullet(0f,0.2f));
		}
		if( partstype==3 && grd==0 ){
			StartCoroutine( shoot_the_bullet(0f,0.4f));
		}
		if( partstype==4 && grd==0 ){
			StartCoroutine( shoot_the_bullet(0f,0.6f));
		}
		grd+=Time.deltaTime;
	}
	
	IEnumerator shoot_the_bullet( float kakudo=0.0f,float delay=0.0f)
	{
		yield return new WaitForSeconds (delay);
		Vector3 pos=transform.position;
		Quaternion rol=Quaternion.Euler(0,0,transform.rotation.eulerAngles.z+kakudo);
		GameObject shotteh=Instantiate( shot,pos,rol) as GameObject;
		shotteh.transform.parent=gameObject.transform;
		bulletspawner shottehcmp=shotteh.GetComponent<bulletspawner>();
		shottehcmp.autodeath=10f;	
		if(nowrank<=60)
		{
			shottehcmp.type=0;
			shottehcmp.spread=1;
			shottehcmp.bulletspeed=5;
			shottehcmp.firerate=0.6f;
		}
		else if(nowrank<=120)
		{
			shottehcmp.type=0;
			shottehcmp.spread=3;
			shottehcmp.bulletspeed=6;
			shottehcmp.firerate=0.45f;
		}
		else if(nowrank<=180)
		{
			shottehcmp.type=0;
			shottehcmp.bulletspeed=6.5f;
			shottehcmp.spread=2;
			shottehcmp.firerate=0.3f;
		}else if(nowrank<=240)
		{
			shottehcmp.type=2;
			shottehcmp.bulletspeed=7;
			shottehcmp.spread=3;
			shottehcmp.firerate=0.3f;
		}else if(nowrank<=360)
		{
			shottehcmp.type=3;
			shottehcmp.bulletspeed=7.5f;
			shottehcmp.spread=4;
			shottehcmp.firerate=0.3f;
		}else if(nowrank>360)
		{
			shottehcmp.type=3;
			shottehcmp.bulletspeed=8;
			shottehcmp.spread=5;
			shottehcmp.firerate=0.1f;
		}
	}
	
}
