// Jobs 1 to 8: angles, background, shots, effects and the enemy spawner.
using UnityEngine;
using Xunit;

public class scene_tests {

	[Fact]
	public void angle_is_counterclockwise_from_x () {
		world.make();
		kakudohantei k = new GameObject("k").AddComponent<kakudohantei>();
		// A downward direction is expected to give 270, not -90, so angles run from 0 to 360
		// counterclockwise from +x; (1,1) gives 45, and from (1,0) to the origin the direction
		// (-1,0) gives 180.
		Assert.Equal(270, k.zkakudo(Vector3.zero,new Vector3(0,-1,0)),3);
		Assert.Equal(45, k.zkakudo(Vector3.zero,new Vector3(1,1,0)),3);
		Assert.Equal(180, k.zkakudo(new Vector3(1,0,0),Vector3.zero),3);
		// From the enemy at (5,0) to the hero the direction is (-5,-5), which is 225 degrees; the
		// frame run first lets the enemy's Start run before the check.
		teki_kihon teki = world.enemy(new Vector3(5,0,0));
		world.run(1/60f);
		// The hero is at (0,-5).
		Assert.Equal(225, teki.zkakudohero(),3);
		Assert.Equal(315, teki.zkakudo(Vector3.zero,new Vector3(1,-1,0)),3);
	}

	[Fact]
	public void background_scrolls_down_by_scrollspd () {
		world.make().scrollspd = 2;
		background bg = new GameObject("bg").AddComponent<background>();
		// At scrollspd 2, one second of scrolling is expected to move the background from 0 to 2
		// units down.
		world.run(1);
		Assert.Equal(-2, bg.transform.localPosition.y,3);
	}

	[Fact]
	public void background_past_miny_comes_back_at_the_top_with_the_overshoot () {
		world.make().scrollspd = 6;
		background bg = new GameObject("bg").AddComponent<background>();
		bg.maxy = 20;
		bg.miny = -10;
		// At scrollspd 6 one 1/60 s frame moves 0.1, to -10.05, which is 0.05 past miny -10; the
		// background is expected back 0.05 below maxy 20, at 19.95.
		bg.transform.localPosition = new Vector3(0,-9.95f,0);
		world.run(1/60f);
		Assert.Equal(19.95, bg.transform.localPosition.y,3);
	}

	[Fact]
	public void background_texture_offset_grows_by_uvspd () {
		world.make();
		GameObject bg = new GameObject("bg");
		bg.AddComponent<MeshRenderer>();
		bg.AddComponent<background_uv>().uvspd = 3;
		world.run(1);
		Assert.Equal(3, bg.GetComponent<MeshRenderer>().material.GetTextureOffset("_MainTex").y,3);
	}

	[Fact]
	public void background_colour_blends_and_changes_every_3_seconds () {
		world.make();
		GameObject cam = new GameObject("camera");
		cam.AddComponent<Camera>();
		bg_lightchange l = cam.AddComponent<bg_lightchange>();
		l.prevcolorr = new Color(0,0,0,1);
		l.nextcolorr = new Color(1,1,1,1);
		l.colorrange = new float[]{0.2f,0.4f};
		world.run(0.5f);
		// Half a second in, each channel is expected half way from the previous colour's 0 to the
		// next colour's 1, both on the camera and in the fog.
		Assert.Equal(0.5, cam.GetComponent<Camera>().backgroundColor.r,3);
		Assert.Equal(0.5, RenderSettings.fogColor.b,3);
		// This brings the clock to 3.1 s: past the 3 s change, the old next colour (white) has
		// become the previous one, a new next colour has been drawn from colorrange, and the timer
		// has restarted, so it is at most 0.2.
		world.run(2.6f);
		Assert.Equal(1, l.prevcolorr.g);
		Assert.InRange(l.nextcolorr.r,0.2f,0.4f);
		Assert.InRange(l.nextcolorr.g,0.2f,0.4f);
		Assert.InRange(l.nextcolorr.b,0.2f,0.4f);
		Assert.InRange(l.grd,0,0.2f);
	}

	/// <summary>
	/// Builds a hero shot with a child named nakami, turned 90 degrees about z.
	/// </summary>
	static bullet_hero heroshot (int type, Vector3 pos, float spd) {
		bullet_hero b = new GameObject("shot").AddComponent<bullet_hero>();
		b.type = type;
		b.spd = spd;
		b.nakami = world.child(b,"nakami").transform;
		b.transform.position = pos;
		b.transform.rotation = Quaternion.Euler(0,0,90);
		return b;
	}

	[Fact]
	public void hero_shots_fly_last_by_type_and_leave_outside_the_area () {
		world.make();
		bullet_hero shot = heroshot(0,Vector3.zero,2);
		bullet_hero bomb = heroshot(1,Vector3.zero,0);
		bullet_hero shot2 = heroshot(2,Vector3.zero,0);
		bullet_hero far = heroshot(0,new Vector3(0,7.95f,0),6);
		// After 0.1 s the shot that started at 7.95 is expected gone and the type 2 shot still
		// there, and the bomb's nakami has turned 36 degrees.
		world.run(0.1f);
		Assert.False(far);
		Assert.True(shot2);
		Assert.Equal(36, bomb.nakami.localRotation.eulerAngles.z,2);
		// The type 2 shot ends between 0.1 and 0.15 s, and the bomb between 0.15 and 0.25 s.
		world.run(0.05f);
		Assert.False(shot2);
		Assert.True(bomb);
		world.run(0.1f);
		Assert.False(bomb);
		// The clock is now 2.9 s, so the speed-2 shot is at y 2 × 2.9 = 5.8; 0.15 s later it would
		// be at 6.1 and is expected gone.
		world.run(2.65f);
		Assert.True(shot);
		Assert.Equal(5.8, shot.transform.position.y,3);
		world.run(0.15f);
		Assert.False(shot);
	}

	/// <summary>
	/// Builds an enemy shot with a 0.1 collider and an effects prefab, keeping its default
	/// rotation.
	/// </summary>
	static bullet_teki tekishot (Vector3 pos, float spd) {
		GameObject o = new GameObject("bullet_teki");
		o.transform.position = pos;
		o.AddComponent<Collider>().radius = 0.1f;
		bullet_teki b = o.AddComponent<bullet_teki>();
		b.effff = world.effectsprefab();
		b.spd = spd;
		return b;
	}

	[Fact]
	public void enemy_shots_fly_stay_at_z_0_and_leave () {
		world.make();
		bullet_teki flying = tekishot(new Vector3(0,0,1),6);
		bullet_teki far = tekishot(new Vector3(9.95f,0,0),6);
		bullet_teki cleared = tekishot(new Vector3(-3,0,0),0);
		bullet_teki high = tekishot(new Vector3(-3,5.8f,0),0);
		bullet_teki still = tekishot(new Vector3(3,3,0),0);
		// Each bomb's default 0.5 collider sits on its shot, so the two overlap from the first
		// frame.
		foreach(bullet_teki t in new[]{cleared,high}){
			GameObject bomb = new GameObject("bomb");
			bomb.tag = "bullet_bomb";
			bomb.AddComponent<Collider>();
			bomb.transform.position = t.transform.position;
		}
		// In two frames at speed 6 the shot at 9.95 moves 0.2, to 10.15, and is expected gone.
		world.run(2/60f);
		// Only a bomb below the top edge clears a shot, with a spark.
		Assert.False(cleared);
		Assert.True(high);
		Assert.NotNull(GameObject.Find("bullet_hibana"));
		Assert.False(far);
		// Half a second at speed 6 takes the shot from x 0 to 3, and its starting z of 1 is
		// expected to be 0.
		world.run(0.5f-2/60f);
		Assert.Equal(3, flying.transform.position.x,3);
		Assert.Equal(0, flying.transform.position.z);
		// The speed-0 shot is expected alive at 19.9 s and gone at 20.05 s.
		world.run(19.4f);
		Assert.True(still);
		world.run(0.15f);
		Assert.False(still);
	}

	[Fact]
	public void effects_make_their_prefab_for_its_time_and_hearts_drift () {
		world.make();
		// One frame after type 3 is set, the effects copy is expected gone and an object named
		// exp_mid in place at its y of 2.
		GameObject e = Object.Instantiate(world.effectsprefab(),new Vector3(1,2,0),Quaternion.identity) as GameObject;
		e.GetComponent<effects>().type = 3;
		GameObject h = new GameObject("heart");
		effect_heart heart = h.AddComponent<effect_heart>();
		heart.nakami = world.child(heart,"nakami");
		world.run(1/60f);
		Assert.False(e);
		GameObject exp = GameObject.Find("exp_mid");
		Assert.Equal(2, exp.transform.position.y);
		Assert.InRange(h.transform.position.x,-0.3f,0.3f);
		world.run(0.5f-1/60f);
		Assert.Equal(0.5, heart.nakami.transform.localPosition.y,3);
		Assert.Equal(Mathf.Sin(2.5f)*0.3f, heart.nakami.transform.localPosition.x,3);
		// The explosion is expected alive at 4.95 s and gone at 5.05 s.
		world.run(4.45f);
		Assert.True(exp);
		world.run(0.1f);
		Assert.False(exp);
	}

	[Fact]
	public void enemy_spawner_brings_its_enemy_in_once_and_leaves_after_it () {
		world.make();
		GameObject zako = new GameObject("zako");
		zako.AddComponent<teki_kihon>();
		GameObject s = new GameObject("spawner");
		s.AddComponent<MeshRenderer>();
		enemyspawner sp = s.AddComponent<enemyspawner>();
		// Prefab takes the template out of the scene, so the enemy count below sees only the
		// spawned copy.
		sp.zako = Engine.Prefab(zako);
		sp.type = 7;
		s.transform.position = new Vector3(-15,0,0);
		// By 0.45 s the spawner has hidden its renderer but not spawned; by 0.55 s it has spawned,
		// passing its type 7 to the enemy.
		world.run(0.45f);
		Assert.False(s.GetComponent<MeshRenderer>().enabled);
		Assert.Null(sp.spawned);
		world.run(0.1f);
		Assert.Equal(7, sp.spawned.GetComponent<teki_kihon>().type);
		// A further 0.5 s on there is still one enemy, at the spawner's x.
		world.run(0.5f);
		Assert.Single(Engine.All<teki_kihon>());
		Assert.Equal(s.transform.position.x, sp.spawned.transform.position.x);
		Object.Destroy(sp.spawned);
		// Two frames after its enemy is destroyed, the spawner is expected gone.
		world.run(2/60f);
		Assert.False(s);
	}
}
