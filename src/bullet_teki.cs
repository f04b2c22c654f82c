/*
 * Moves an enemy projectile along its local x axis and pins z to zero. It is destroyed after 20
 * seconds or once it passes ±haba plus two units. A collider tagged bullet_bomb cancels it and
 * spawns effect type 0.
 */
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
		Vector3 pos=transform.position;
		pos.z=0;
		transform.position=pos;
		outdestroy();
	}
	void outdestroy(){
		Vector3 pos = transform.position;
		if (pos.x < -globalgod.haba.x-2 || pos.x > globalgod.haba.x+2 ||
		    pos.y < -globalgod.haba.y-2 || pos.y > globalgod.haba.y+2) {
			Destroy(gameObject);
		}
	}

	void  OnTriggerEnter ( Collider aite  ){
		if(aite.tag == "bullet_bomb")
		{
			// Bombs within 0.3 units of the top edge, or above it, are ignored.
			if(aite.transform.position.y<globalgod.haba.y-0.3)
			{
				Vector3 pos = transform.position;
				Quaternion rot = Quaternion.identity;
				GameObject copy = Instantiate(effff,pos,rot)as GameObject;
				copy.GetComponent<effects>().type=0;
				Destroy(this.gameObject);
			}
		}
	}
}
