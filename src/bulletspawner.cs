using UnityEngine;

/// <summary>
/// Enemy gun: fires volleys of enemy shots every firerate seconds, shaped by type and spread.
/// </summary>
public class bulletspawner : MonoBehaviour {

	// The enemy shot prefab (bullet_teki).
	public GameObject bullet;
	// 0 fan, 1 spray, 2 ring, 3 turning ring.
	public int type = 0;
	// Shots in a volley.
	public int spread = 1;
	public float bulletspeed = 6;
	public float firerate = 1;
	// Seconds until the spawner removes itself; 0 keeps it as long as its parent.
	public float autodeath = 0;
	private float grd;

	// Use this for initialization
	void Start () {
		if(autodeath > 0){
			Destroy(gameObject,autodeath);
		}
	}

	// Update is called once per frame
	void Update () {
		grd -= Time.deltaTime;
		if(grd <= 0){
			grd += firerate;
			shoot();
		}
	}

	void shoot () {
		// Angles count from the spawner's own z rotation.
		float muki = transform.rotation.eulerAngles.z;
		int kazu = spread < 1 ? 1 : spread;
		for(int i=0;i<kazu;i++){
			float kakudo = muki;
			if(type == 0){kakudo += (i - (kazu - 1) * 0.5f) * 10;}
			if(type == 1){kakudo += Random.Range(-30f,30f);}
			if(type >= 2){kakudo += 360f / kazu * i;}
			GameObject copy = Instantiate(bullet,transform.position,Quaternion.Euler(0,0,kakudo)) as GameObject;
			copy.GetComponent<bullet_teki>().spd = bulletspeed;
		}
		// The turning ring moves on by half a step, so the next volley falls between.
		if(type == 3){
			transform.Rotate(0,0,180f / kazu);
		}
	}
}
