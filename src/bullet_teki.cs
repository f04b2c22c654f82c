using UnityEngine;

public class bullet_teki : MonoBehaviour {
	public god globalgod;
	public float spd=6;
	public float atk=10;
	public float rol;
	public GameObject effff;

	// Use this for initialization
	void Start () {
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		Destroy(gameObject, 20f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(spd*Time.deltaTime,0,0);
		Vector3 temm=transform.position;
		// Pins the shot to z 0 so it stays in the collision plane.
		temm.z=0;
		transform.position=temm;
		outdestroy();
	}
	void outdestroy(){
		Vector3 tt = transform.position;
		if (tt.x < -globalgod.haba.x-2 || tt.x > globalgod.haba.x+2 ||
		    tt.y < -globalgod.haba.y-2 || tt.y > globalgod.haba.y+2) {
			Destroy(gameObject);
		}
	}

	void  OnTriggerEnter ( Collider aite  ){
		if(aite.tag == "bullet_bomb")
		{
			// Only bombs below the top edge by 0.3 units clear a shot, so hits beyond the top are
			// ignored.
			if(aite.transform.position.y<globalgod.haba.y-0.3)
			{
				bullet_hero bikohero= aite.gameObject.GetComponent<bullet_hero>();
				Vector3 nazo = transform.position;
				Quaternion quaya = Quaternion.identity;
				// The effect prefab needs an effects component.
				GameObject fff = Instantiate(effff,nazo,quaya)as GameObject;
				fff.GetComponent<effects>().type=0;
				Destroy(this.gameObject);
			}
		}
	}
}
