/*
 * Parent of an enemy group that lives at most 10 seconds while targettime counts down each frame.
 * If every child is gone while targettime is still non-negative, it awards a bonus scaled by the
 * remaining time and god.rank. It then shows that bonus with eff_z, plays a sound and destroys
 * itself.
 */
using UnityEngine;

public class enemyspawner_oya : MonoBehaviour {

	public float targettime = 6;
	float inittime;
	int scorekeisan;

	public god globalgod;

	public GameObject eff_z;

	void Start () {
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();
		Destroy(gameObject,10);
		inittime = targettime;
	}



	int kazu;
	void hayamawashi () {
		kazu = transform.childCount;
		if(targettime >=0 && kazu == 0){
			// Example: targettime 3 and rank 50 give 3 * (1000 + 500) = 4500; the next two steps
			// round down to a multiple of 10, so 4537.5 becomes 4530.
			inittime = Mathf.Abs(targettime * (1000 + 1000*globalgod.rank * 0.01f));

			scorekeisan = (int)inittime/10;
			scorekeisan *= 10;
			Debug.Log(scorekeisan);
			globalgod.plusscore(scorekeisan);

			if(globalgod.grd > 0.5f){
				globalgod.grd = 0.5f;
			}

			GameObject copy =  Instantiate(eff_z,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			copy.transform.GetComponentInChildren<numbers>().number = scorekeisan;
			Destroy(copy,3);

			GameObject.Find("snd_zenmetsu").audio.Play();
			Destroy(gameObject);
		}
		if(targettime <0){
			Destroy(gameObject);
		}
	}




	// Update is called once per frame
	void Update () {
		targettime -= Time.deltaTime;
		hayamawashi();
	}
}
