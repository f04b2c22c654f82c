// The start: does the engine's part for one short run. It builds the scene the scripts look up,
// blank placeholder prefabs with the scripts on them, and one wave, then stands in for the player
// by firing hero shots at the wave, and prints the score once a second.
using UnityEngine;

Random.seed = 1;

GameObject godobj = new GameObject("god");
godobj.tag = "god";
god globalgod = godobj.AddComponent<god>();
globalgod.rank = 100;
globalgod.scrollspd = 2;
new GameObject("hero").transform.position = new Vector3(0, -5, 0);
foreach (string snd in new[] { "snd_hit", "snd_exp_sml", "snd_exp_mid", "snd_x10", "snd_zenmetsu" }) {
	new GameObject(snd).AddComponent<AudioSource>();
}
GameObject cam = new GameObject("camera");
cam.AddComponent<Camera>();
cam.AddComponent<bg_lightchange>().colorrange = new float[] { 0.2f, 0.8f };
GameObject bg = new GameObject("background");
bg.AddComponent<MeshRenderer>();
bg.AddComponent<background>();
bg.AddComponent<background_uv>();

// The effects object; its effect prefabs are blank.
GameObject eff = new GameObject("effects");
effects effcmp = eff.AddComponent<effects>();
effcmp.bullet_hibana = effcmp.exp_min = effcmp.exp_mid = effcmp.eff_heart = effcmp.exp_hero = Engine.Prefab(new GameObject("blank"));
Engine.Prefab(eff);

GameObject tama = new GameObject("bullet_teki");
tama.AddComponent<bullet_teki>().effff = eff;
tama.AddComponent<Collider>().radius = 0.1f;
Engine.Prefab(tama);

GameObject gun = new GameObject("bulletspawner");
gun.AddComponent<bulletspawner>().bullet = tama;
Engine.Prefab(gun);

GameObject zako = new GameObject("zako1");
teki_kihon kihon = zako.AddComponent<teki_kihon>();
kihon.effff = eff;
zako1 zakocmp = zako.AddComponent<zako1>();
zakocmp.cmp = kihon;
zakocmp.shot = gun;
zakocmp.spd = 1;
zakocmp.body = new GameObject("body");
zakocmp.body.transform.parent = zako.transform;
zako.AddComponent<Collider>();
Engine.Prefab(zako);

// The bonus popup, with three digits.
GameObject popup = new GameObject("popup");
popup.AddComponent<numbers>();
for (int i = 0; i < 3; i++) {
	GameObject keta = new GameObject("keta");
	keta.AddComponent<MeshRenderer>();
	keta.transform.parent = popup.transform;
}
Engine.Prefab(popup);

// One wave of two spawners that come down from above the screen.
GameObject wave = new GameObject("wave");
wave.AddComponent<enemyspawner_oya>().eff_z = popup;
foreach (float x in new[] { -0.5f, 0.5f }) {
	GameObject spawner = new GameObject("enemyspawner");
	spawner.AddComponent<MeshRenderer>();
	enemyspawner sp = spawner.AddComponent<enemyspawner>();
	sp.zako = zako;
	sp.type = 100;
	sp.spd = new Vector3(0, -1, 0);
	spawner.transform.position = new Vector3(x, 9, 0);
	spawner.transform.parent = wave.transform;
}

bool cleared = false;
for (int frame = 1; frame <= 600; frame++) {
	// The player's stand-in fires a shot straight up every fourth frame, left and right in turn.
	if (frame % 4 == 0) {
		GameObject shot = new GameObject("bullet_hero");
		shot.tag = "bullet_hero";
		shot.AddComponent<bullet_hero>().spd = 15;
		shot.AddComponent<Collider>().radius = 0.2f;
		shot.transform.position = new Vector3(frame % 8 == 0 ? -0.5f : 0.5f, -5, 0);
		shot.transform.rotation = Quaternion.Euler(0, 0, 90);
	}
	Engine.Frame(1 / 60f);
	if (frame % 60 == 0) {
		System.Console.WriteLine("time " + frame / 60 + " s: score " + globalgod.score + ", enemies " + Engine.All<teki_kihon>().Count + ", enemy shots " + Engine.All<bullet_teki>().Count);
	}
	GameObject shown = GameObject.Find("popup");
	if (shown && !cleared) {
		cleared = true;
		System.Console.WriteLine("wave cleared: bonus " + shown.GetComponent<numbers>().number + " in the popup");
	}
}
