/*
 * Drives an enemy that follows one of four iTween paths picked from cmp.type, spins its body mesh
 * every frame, and fires once. Update first runs the firing check, then the spin. The single shot
 * waits until more than a second has passed and cmp.checkgamennai() is true, and the bulletspawner
 * it creates takes its pattern from the god object's rank. The object removes itself 15 seconds
 * after Start.
 */
using UnityEngine;

public class zako5_cyllinder : MonoBehaviour {
	
	public god globalgod;
	public teki_kihon cmp;
	public GameObject shot;
	public Transform shootpoint1;  
	public Transform shootpoint2;  
	bool shotted=false;
	float sct=0;
	float grd=0;

	public GameObject body;
	public float spd=6.0f;
	private float yoko=0;
	private Vector3 bodyrol=Vector3.zero;

	// Use this for initialization
	void Start () {
		float moving_time=6.0f;
		// Types outside 0–3 start no tween and the enemy stays where it spawned.
		if( cmp.type==0 )iTween.MoveTo( gameObject, iTween.Hash("path",iTweenPath.GetPath("path_s_left1"),"time",moving_time,"easetype", iTween.EaseType.easeOutSine ) );
		if( cmp.type==1 )iTween.MoveTo( gameObject, iTween.Hash("path",iTweenPath.GetPath("path_s_left2"),"time",moving_time,"easetype", iTween.EaseType.easeOutSine ) );
		if( cmp.type==2 )iTween.MoveTo( gameObject, iTween.Hash("path",iTweenPath.GetPath("path_s_right2"),"time",moving_time,"easetype", iTween.EaseType.easeOutSine ) );
		if( cmp.type==3 )iTween.MoveTo( gameObject, iTween.Hash("path",iTweenPath.GetPath("path_s_right1"),"time",moving_time,"easetype", iTween.EaseType.easeOutSine ) );

		globalgod=GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		Destroy( gameObject,15.0f);
	}
	
	void shoot_the_bullet( Transform pos){
		Quaternion rol=Quaternion.Euler(0,0,Random.Range(0,360));
		GameObject shotteh=Instantiate( shot,pos.position,rol) as GameObject;
		// Parenting ties the spawner to this enemy, so it is destroyed with it.
		shotteh.transform.parent=gameObject.transform;
		bulletspawner shottehcmp=shotteh.GetComponent<bulletspawner>();
		shottehcmp.type=0;
		// Rank bands, for example: rank 200 fails the first test and lands in type 2 at firerate
		// 1.1.
		if( globalgod.rank<=120)
		{ 
			shottehcmp.type=0;

			shottehcmp.firerate=1.1f;
		}else if( globalgod.rank<=240)
		{
			shottehcmp.type=2;
			shottehcmp.firerate=1.1f;
		}else if(globalgod.rank<=360)
		{
			shottehcmp.type=2;
			shottehcmp.firerate=0.8f;
		}else if(globalgod.rank>360)
		{
			shottehcmp.type=3;
			shottehcmp.firerate=0.8f;
		}
	}
	
	void Update () {
		zako5move();
		partsmove();
	}
	
	void zako5move()
	{
		
		Vector3 pos=transform.position;
		grd+=Time.deltaTime;
		if(!shotted && cmp.checkgamennai() && grd>1.0f){
				shotted=true;
				shoot_the_bullet(shootpoint1);
		}
		if(!shotted)transform.rotation = Quaternion.Euler(0,0,cmp.zkakudohero());
	}
	
	void partsmove(){
		bodyrol.x+=Time.deltaTime*360;
		bodyrol.z+=Time.deltaTime*360;
		body.transform.localRotation=Quaternion.Euler(bodyrol);
		
	}
	
}
