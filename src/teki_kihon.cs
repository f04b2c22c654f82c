/*
 * Base component for enemies: it keeps life and score value and takes damage from hero bullets and
 * bombs in trigger callbacks. Each frame it runs the damage timers, the death check and the
 * emission flashing of up to 10 renderers, in that order. Movement scripts read its type and call
 * checkgamennai and zkakudohero.
 */
using UnityEngine;

public class teki_kihon : MonoBehaviour {

	public float life = 100;
	public int suten = 100;
	public float bai = 1;

	public GameObject effff;
	private god globalgod;

	public int type;
	public int exptype = 1;
	public int deathtype;

	private float dead;
	private float damagecnt;

	private float bai10;

	public bool shakeenable;
	public float shakehaba = 0.1f;

	public Transform damage_shakenakami;

	public Transform[] target = new Transform[2];

	public MeshRenderer[] flash_spr = new MeshRenderer[10];
	private Color[] flash_spr_defcol = new Color[10];
	private float pikayoko;
	private float pikalv;
	public float tenmetsu;
	private float tenmetsu_yoko;

	public float tenmetsu_freq = 120;


	void Start () {
		globalgod = GameObject.FindGameObjectWithTag("god").GetComponent<god>();

		target[0] = GameObject.Find("hero").transform;

		for(int i=0;i<10;i++){
			if(flash_spr[i] != null){
				flash_spr_defcol[i] = flash_spr[i].material.GetColor("_Color");
			}
		}
	}

	void Update () {
		damaged();
		death();
		damagetenmetsu();
	}

	void FixedUpdate () {
		if(gameObject.GetComponent<Rigidbody>() != null){
			rigidbody.WakeUp();
		}
	}



	/// <summary>
	/// True only when x and y lie strictly inside plus or minus haba and z is within (-0.5, 0.5).
	/// </summary>
	public bool checkgamennai () {

		Vector3 pos = transform.position;
		bool retu = false;
		if(pos.x < globalgod.haba.x && pos.x > -globalgod.haba.x && pos.y < globalgod.haba.y && pos.y > -globalgod.haba.y && pos.z < 0.5f &&pos.z > -0.5f){
			retu = true;
		}
		return retu;
	}




	void death () {
		if(life < 0){
			// dead is 0 only on the first frame life is below zero, so effects, sound and score
			// run once; a life of exactly 0 is not a death.
			if(dead == 0){
				Vector3 pos = transform.position;
				Quaternion rot = Quaternion.identity;
				GameObject copy = Instantiate(effff,pos,rot) as GameObject;

				if(exptype == 1){
					copy.GetComponent<effects>().type = 1;
					GameObject.Find("snd_exp_sml").audio.Play();
				}
				if(exptype == 3){
					copy.GetComponent<effects>().type = 3;
					GameObject.Find("snd_exp_mid").audio.Play();
				}



				if(deathtype == 0){
				Destroy(gameObject);
				}
				if(deathtype == 1){
				Destroy(gameObject);
				}
				if(deathtype == 2){
				Destroy(gameObject);
				}

				// bai10 above 0 means a type 2 hero bullet hit in the last 0.1 seconds, so the
				// kill scores suten*10 (100 gives 1000) and adds the effects type 5000 heart.
				if(bai10==0){
				globalgod.plusscore(suten);
				}
				if(bai10>0){
					globalgod.plusscore(suten*10);
					copy = Instantiate(effff,pos,rot) as GameObject;
					copy.GetComponent<effects>().type = 5000;
					GameObject.Find("snd_x10").audio.Play();
					}
			}

			dead += Time.deltaTime;
		}
	}


	/// <summary>
	/// While damagecnt is positive it counts down and shakes damage_shakenakami by up to shakehaba
	/// per axis; once it drops below zero the offset is reset and the counter is clamped to 0.
	/// </summary>
	void damaged () {
		if(damagecnt > 0){
			damagecnt -= Time.deltaTime;

			if(shakeenable){
				Vector3 shak = new Vector3(Random.Range(-shakehaba,shakehaba),Random.Range(-shakehaba,shakehaba),Random.Range(-shakehaba,shakehaba));
				damage_shakenakami.localPosition = shak;
			}

			pikayoko += Time.deltaTime;
			pikalv = Mathf.Sin(pikayoko*10);
		}
		if(damagecnt < 0){
			if(shakeenable){
			damage_shakenakami.localPosition = Vector3.zero;
			}
			damagecnt = 0;
		}



		bai10 -= Time.deltaTime;
		if(bai10 < 0){
			bai10 = 0;
		}
	}

	void OnTriggerEnter(Collider aite){
		if(aite.tag == "bullet_hero"){
			// Only hits below haba.y - 0.3 count, so bullets near the top edge do nothing.
			if(aite.transform.position.y < globalgod.haba.y -0.3){
				bullet_hero kankei = aite.gameObject.GetComponent<bullet_hero>();

				Vector3 pos = aite.transform.position;
				Quaternion rot = Quaternion.identity;
				GameObject copy = Instantiate(effff,pos,rot) as GameObject;
				copy.GetComponent<effects>().type = 0;
				tenmetsu = 0.2f;
				damagecnt = 0.2f;

				// Type 2 bullets score 20 and open the 0.1 second x10 kill window; bullet types
				// other than 0 and 2 score nothing on hit.
				if(kankei.type == 0){globalgod.plusscore(10);}
				if(kankei.type == 2){globalgod.plusscore(20);bai10 = 0.1f;}

				Destroy(aite.gameObject);
				life -= kankei.atk;
				// The hit sound plays only if the enemy survives.
				if(life>0){
				GameObject.Find("snd_hit").audio.Play();
				}
			}
		}


		if(aite.tag == "bullet_bomb"){
			if(aite.transform.position.y < globalgod.haba.y -0.3){
				bullet_hero kankei = aite.gameObject.GetComponent<bullet_hero>();

				damagecnt = 0.2f;
				// Entering a bomb takes 5% of its atk once; OnTriggerStay then takes atk per
				// second.
				life -= kankei.atk * 0.05f;
				globalgod.plusscore(10);
			}
		}
	}
	void OnTriggerStay(Collider aite){
		if(aite.tag == "bullet_bomb"){
			if(aite.transform.position.y < globalgod.haba.y -0.3){
				bullet_hero kankei = aite.gameObject.GetComponent<bullet_hero>();

				Vector3 pos = transform.position;
				Quaternion rot = Quaternion.identity;
				GameObject copy = Instantiate(effff,pos,rot) as GameObject;
				copy.GetComponent<effects>().type = 0;

				damagecnt = 0.2f;
				tenmetsu = 0.2f;

				life -= kankei.atk * Time.deltaTime;
				// These 10 points are added on every physics step the overlap lasts.
				globalgod.plusscore(10);
			}
		}
	}









	/// <summary>
	/// Angle from pos1 to pos2 in x-y, counterclockwise from +x in [0, 360). Vector2.Angle only
	/// gives 0 to 180, so a positive cross z, meaning the target is below, mirrors the angle:
	/// straight below gives 90, then 270.
	/// </summary>
	public float zkakudo (Vector3 pos1,Vector3 pos2) {
		Vector3 siten = pos2-pos1;
		Vector2 vs = new Vector2(siten.x,siten.y);
		Vector2 center = new Vector2(1,0);
		float retu = Vector2.Angle(vs,center);
		if(Vector3.Cross(vs,center).z>0){
			retu = 360f-retu;
		}
		return retu;
	}

	public float zkakudohero () {
		return zkakudo(transform.position,target[0].transform.position);
	}

	/// <summary>
	/// While tenmetsu runs, emission alternates between dim orange and black with the sign of
	/// sin(tenmetsu_yoko * tenmetsu_freq), about 19 cycles per second at 120; afterwards it is
	/// black and both timers reset.
	/// </summary>
	void damagetenmetsu () {
		Color col = new Color(0.5f,0.2f,0f,0f);
		if(tenmetsu>0){
			tenmetsu-=Time.deltaTime;

			tenmetsu_yoko+=Time.deltaTime;
			float tensa = Mathf.Sin(tenmetsu_yoko * tenmetsu_freq);
			if(tensa >=0){
				for(int i=0;i<10;i++){
					if(flash_spr[i] != null){

					flash_spr[i].material.SetColor("_Emission",col);
					}
				}
			}
			if(tensa <0){
				for(int i=0;i<10;i++){
					if(flash_spr[i] != null){
					flash_spr[i].material.SetColor("_Emission",Color.black);
					}
				}
			}


		}else{
			for(int i=0;i<10;i++){
			if(flash_spr[i] != null){
				flash_spr[i].material.SetColor("_Emission",Color.black);
				}
			}
			tenmetsu = 0;
			tenmetsu_yoko = 0;
		}
	}
}
