// Builds the scene's fixed objects for a test, the prefabs the scripts share, and runs frames.
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class world {

	// Empties the scene and makes god (play area 8 by 6), the hero at (0,-5) and the sounds.
	public static god make (float rank = 100) {
		Engine.Clear();
		Random.seed = 1;
		GameObject g = new GameObject("god");
		g.tag = "god";
		god globalgod = g.AddComponent<god>();
		globalgod.rank = rank;
		new GameObject("hero").transform.position = new Vector3(0,-5,0);
		foreach(string snd in new[]{"snd_hit","snd_exp_sml","snd_exp_mid","snd_x10","snd_zenmetsu"}){
			new GameObject(snd).AddComponent<AudioSource>();
		}
		return globalgod;
	}

	public static void run (float seconds) {
		for(int i=0;i<System.Math.Round(seconds*60);i++){
			Engine.Frame(1/60f);
		}
	}

	public static bool played (string snd) {
		return GameObject.Find(snd).audio.isPlaying;
	}

	public static GameObject child (Component parent, string name) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		return o;
	}

	// The effects prefab; each effect it makes is a blank prefab named after its field.
	public static GameObject effectsprefab () {
		effects cmp = new GameObject("effects").AddComponent<effects>();
		cmp.bullet_hibana = Engine.Prefab(new GameObject("bullet_hibana"));
		cmp.exp_min = Engine.Prefab(new GameObject("exp_min"));
		cmp.exp_mid = Engine.Prefab(new GameObject("exp_mid"));
		cmp.eff_heart = Engine.Prefab(new GameObject("eff_heart"));
		return Engine.Prefab(cmp.gameObject);
	}

	// A bullet spawner prefab that fires enemy shots.
	public static GameObject gun () {
		GameObject tama = new GameObject("bullet_teki");
		tama.AddComponent<bullet_teki>().effff = effectsprefab();
		tama.AddComponent<Collider>().radius = 0.1f;
		GameObject gun = new GameObject("bulletspawner");
		gun.AddComponent<bulletspawner>().bullet = Engine.Prefab(tama);
		return Engine.Prefab(gun);
	}

	// An enemy core with a collider, placed in the scene.
	public static teki_kihon enemy (Vector3 pos) {
		GameObject o = new GameObject("teki");
		o.transform.position = pos;
		o.AddComponent<Collider>();
		teki_kihon cmp = o.AddComponent<teki_kihon>();
		cmp.effff = effectsprefab();
		return cmp;
	}
}
