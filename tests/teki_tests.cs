// Jobs 9 and 10: the wave bonus, and enemies being hit and dying; and the rules they rest on.
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the scene in 1/60 s frames through world.run and then checks score, life, sounds and
/// spawned objects. The wave tests give an enemyspawner_oya a time budget and a numbers popup with
/// five digits, then check the bonus paid when the wave empties. The hit tests place heroshot
/// bullets, which have spd 0, on enemies made by world.enemy. Each test starts with world.make,
/// which clears the engine, so nothing carries over from one test to the next.
/// </summary>
public class teki_tests {

	// The bonus popup, with five digits.
	static GameObject popup () {
		numbers n = new GameObject("popup").AddComponent<numbers>();
		for(int i=0;i<5;i++){
			// Five digit slots; the first test reads four of them and expects the fifth renderer
			// to be off.
			world.child(n,"keta").AddComponent<MeshRenderer>();
		}
		return Engine.Prefab(n.gameObject);
	}

	static enemyspawner_oya wave (float targettime) {
		enemyspawner_oya oya = new GameObject("wave").AddComponent<enemyspawner_oya>();
		// Seconds the wave has; the time still left when it clears is what pays.
		oya.targettime = targettime;
		oya.eff_z = popup();
		return oya;
	}

	[Fact]
	public void cleared_wave_pays_its_time_bonus () {
		god g = world.make(0);
		g.grd = 2;
		enemyspawner_oya oya = wave(6);
		GameObject s = world.child(oya,"spawner");
		s.AddComponent<MeshRenderer>();
		enemyspawner sp = s.AddComponent<enemyspawner>();
		sp.zako = Engine.Prefab(world.enemy(Vector3.zero).gameObject);
		// One frame lets the spawner create its enemy before spawned is read.
		world.run(1/60f);
		sp.spawned.GetComponent<teki_kihon>().life = -1;
		world.run(3/60f);
		// 6 s less 4 frames is 5.933 s left: 5933 at rank 0, rounded down to 5930, beside the
		// enemy's own 100.
		Assert.False(oya);
		Assert.Equal(6030, g.score);
		Assert.True(world.played("snd_zenmetsu"));
		Assert.InRange(g.grd,0.5f,0.51f);
		world.run(1/60f);
		Transform shown = GameObject.Find("popup").transform;
		Assert.Equal(5930, shown.GetComponent<numbers>().number);
		// Each digit moves the offset by a tenth, ones first, so 5930 gives 0, 3, 9, 5.
		float[] digits = {0,0.3f,0.9f,0.5f};
		for(int i=0;i<4;i++){
			Assert.Equal(digits[i], shown.GetChild(i).renderer.material.GetTextureOffset("_MainTex").x,3);
		}
		Assert.False(shown.GetChild(4).renderer.enabled);
	}

	[Fact]
	public void wave_bonus_rounds_down_to_tens_and_lapses_with_time () {
		god g = world.make(50);
		// A budget under one frame runs out while the zako child is still there, so the wave
		// leaves with no bonus and no sound.
		enemyspawner_oya late = wave(0.01f);
		world.child(late,"zako");
		world.run(2/60f);
		Assert.False(late);
		Assert.Equal(0, g.score);
		Assert.False(world.played("snd_zenmetsu"));
		// 1.238 s left at rank 50 is 1857.
		wave(1.238f+1/60f);
		world.run(1/60f);
		Assert.Equal(1850, g.score);
	}

	/// <summary>
	/// The tag names the kind of shot, and spd 0 keeps it where it is placed.
	/// </summary>
	static bullet_hero heroshot (string tag, int type, float atk, Vector3 pos) {
		GameObject o = new GameObject(tag);
		o.tag = tag;
		o.transform.position = pos;
		o.AddComponent<Collider>().radius = 0.2f;
		bullet_hero b = o.AddComponent<bullet_hero>();
		b.type = type;
		b.atk = atk;
		b.spd = 0;
		b.nakami = world.child(b,"nakami").transform;
		return b;
	}

	[Fact]
	public void hits_spark_flash_shake_and_score_and_death_explodes () {
		god g = world.make();
		teki_kihon teki = world.enemy(Vector3.zero);
		teki.life = 24.7f;
		teki.shakeenable = true;
		teki.damage_shakenakami = world.child(teki,"nakami").transform;
		teki.flash_spr[0] = world.child(teki,"spr").AddComponent<MeshRenderer>();
		world.run(1/60f);
		heroshot("bullet_hero",0,10,new Vector3(0,5.8f,0));
		teki.transform.position = new Vector3(0,5.8f,0);
		world.run(1/60f);
		// Above the top edge less 0.3, shots don't count.
		Assert.Equal(24.7f, teki.life);
		teki.transform.position = Vector3.zero;
		bullet_hero shot = heroshot("bullet_hero",0,10,Vector3.zero);
		world.run(1/60f);
		// 24.7 less atk 10; the hit also scores 10 and removes the shot.
		Assert.Equal(14.7, teki.life,3);
		Assert.Equal(10, g.score);
		Assert.False(shot);
		Assert.True(world.played("snd_hit"));
		Assert.Equal(0.5f, teki.flash_spr[0].material.GetColor("_Emission").r);
		Assert.NotEqual(Vector3.zero, teki.damage_shakenakami.localPosition);
		world.run(1/60f);
		Assert.NotNull(GameObject.Find("bullet_hibana"));
		// A bomb takes 5% of its atk on entry, then its atk per second.
		heroshot("bullet_bomb",1,90,Vector3.zero);
		world.run(1/60f);
		// Entry takes 5% of 90, which is 4.5, leaving 10.2; each later frame takes 90/60 = 1.5.
		Assert.Equal(10.2, teki.life,3);
		Assert.Equal(20, g.score);
		world.run(1/60f);
		Assert.Equal(8.7, teki.life,3);
		Assert.False(world.played("snd_exp_sml"));
		// Six frames of 1.5 take 8.7 to -0.3, below 0, so the enemy dies on the last of them.
		world.run(6/60f);
		Assert.False(teki);
		Assert.True(world.played("snd_exp_sml"));
		// 10 for each of the seven bomb frames after entry, then 100 for the kill.
		Assert.Equal(20+7*10+100, g.score);
		world.run(1/60f);
		Assert.NotNull(GameObject.Find("exp_min"));
	}

	[Fact]
	public void life_of_0_survives_and_below_0_dies_once () {
		god g = world.make();
		teki_kihon teki = world.enemy(Vector3.zero);
		teki.life = 0;
		world.run(0.1f);
		Assert.True(teki);
		Assert.Equal(0, g.score);
		// A death type with no removal shows the score comes once.
		teki.deathtype = 9;
		teki.life = -1;
		world.run(0.1f);
		// Six frames at life -1 still add the kill's 100 only once.
		Assert.Equal(100, g.score);
	}

	[Fact]
	public void kills_within_the_x10_window_score_ten_times () {
		god g = world.make();
		teki_kihon now = world.enemy(new Vector3(-3,0,0));
		teki_kihon soon = world.enemy(new Vector3(0,0,0));
		teki_kihon late = world.enemy(new Vector3(3,0,0));
		// At life 5, a type 2 shot of atk 10 kills and one of atk 1 only wounds.
		now.life = soon.life = late.life = 5;
		world.run(1/60f);
		heroshot("bullet_hero",2,10,now.transform.position);
		heroshot("bullet_hero",2,1,soon.transform.position);
		heroshot("bullet_hero",2,1,late.transform.position);
		world.run(1/60f);
		// Each type 2 hit scores 20, and the first kill already pays its 100 ten times.
		Assert.Equal(3*20+1000, g.score);
		Assert.True(world.played("snd_x10"));
		heroshot("bullet_hero",0,10,soon.transform.position);
		world.run(0.1f);
		heroshot("bullet_hero",0,10,late.transform.position);
		world.run(1/60f);
		// A frame later, soon dies for 1000; 0.1 s after that, late dies for the plain 100.
		Assert.Equal(3*20+1000+10+1000+10+100, g.score);
		Assert.NotNull(GameObject.Find("eff_heart"));
	}

	[Fact]
	public void on_screen_is_inside_the_play_area_near_z_0 () {
		world.make();
		teki_kihon teki = world.enemy(Vector3.zero);
		world.run(1/60f);
		Vector3[] inside = {new Vector3(7.9f,5.9f,0.4f),new Vector3(-7.9f,-5.9f,-0.4f)};
		// Inside means |x| < 8, |y| < 6 and |z| < 0.5; a point on any edge counts as outside.
		Vector3[] outside = {new Vector3(8,0,0),new Vector3(-8,0,0),new Vector3(0,6,0),new Vector3(0,-6,0),new Vector3(0,0,0.5f),new Vector3(0,0,-0.5f)};
		foreach(Vector3 p in inside){
			teki.transform.position = p;
			Assert.True(teki.checkgamennai());
		}
		foreach(Vector3 p in outside){
			teki.transform.position = p;
			Assert.False(teki.checkgamennai());
		}
	}
}
