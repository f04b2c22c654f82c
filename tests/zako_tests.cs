// Jobs 11 to 17: the zako enemies and the bullet spawners they fire with.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Builds each zako enemy on a world.enemy core, links cmp to that core and shot to a world.gun
/// prefab, then runs frames. It counts the live bulletspawner objects to see when and where guns
/// appear, what settings the rank gives them and when they leave. Enemies that follow a path find
/// an iTweenPath by its pathName. world.make resets the scene and sets the rank at the start of
/// each test, and again for each band in the rank loop.
/// </summary>
public class zako_tests {

	/// <summary>
	/// As the first test shows, type 1 follows path_x_left and type 100 flies in a straight line.
	/// </summary>
	static zako1 basic (Vector3 pos, int type) {
		teki_kihon teki = world.enemy(pos);
		teki.type = type;
		zako1 z = teki.gameObject.AddComponent<zako1>();
		z.cmp = teki;
		z.shot = world.gun();
		z.body = world.child(teki,"body");
		return z;
	}

	static void path (string name, params Vector3[] nodes) {
		iTweenPath p = new GameObject(name).AddComponent<iTweenPath>();
		p.pathName = name;
		p.nodes = nodes;
	}

	/// <summary>
	/// Every live gun, so the count rises as guns are made and falls as they are removed.
	/// </summary>
	static List<bulletspawner> guns () {
		return Engine.All<bulletspawner>();
	}

	[Fact]
	public void basic_enemy_follows_its_path_or_line_and_fires_once () {
		world.make(100);
		path("path_x_left",new Vector3(-4,4,0),new Vector3(-4,0,0));
		zako1 onpath = basic(new Vector3(0,9,0),1);
		zako1 straight = basic(new Vector3(3,3,2),100);
		world.run(4/60f);
		Assert.Equal(3, straight.transform.position.y);
		Assert.Empty(guns());
		world.run(0.6f-4/60f);
		// By 0.6 s the straight enemy has dropped from y 3 to 0 and made a gun parented to itself.
		Assert.Equal(0, straight.transform.position.y,1);
		Assert.Single(guns());
		Assert.Equal(straight.transform, guns()[0].transform.parent);
		world.run(0.6f);
		Assert.Single(guns());
		Assert.Equal(onpath.transform, guns()[0].transform.parent);
		world.run(2.9f);
		Assert.Equal(-4, onpath.transform.position.x,3);
		Assert.Equal(0, onpath.transform.position.y,3);
		Assert.Empty(guns());
	}

	[Fact]
	public void basic_enemy_guns_follow_the_rank_bands () {
		// rank: type, spread, bulletspeed, firerate, autodeath
		float[][] bands = {
			new float[]{50, 0,1,5,1.1f,1}, new float[]{100, 0,3,5,0.7f,1}, new float[]{150, 0,8,6.5f,0.7f,1},
			new float[]{200, 2,9,7,0.8f,3}, new float[]{300, 2,10,7.5f,0.5f,3}, new float[]{400, 2,20,8,0.3f,3}};
		// Each band gets a fresh scene, so only that band's gun is counted.
		foreach(float[] b in bands){
			world.make(b[0]);
			basic(Vector3.zero,100);
			world.run(1/60f);
			bulletspawner gun = guns()[0];
			Assert.Equal(new float[]{b[1],b[2],b[3],b[4],b[5]}, new float[]{gun.type,gun.spread,gun.bulletspeed,gun.firerate,gun.autodeath});
		}
		// Rank 45 is below the lowest band, 50, and no gun appears within 0.5 s.
		world.make(45);
		basic(Vector3.zero,100);
		world.run(0.5f);
		Assert.Empty(guns());
	}

	[Fact]
	public void mad_ball_falls_and_its_bits_make_guns_every_1_5_seconds () {
		world.make(400);
		teki_kihon body = world.enemy(new Vector3(0,0,1));
		zako2_madball ball = body.gameObject.AddComponent<zako2_madball>();
		ball.cmp = body;
		ball.body = world.child(body,"body").transform;
		zako2_madball[] bits = new zako2_madball[2];
		for(int i=0;i<2;i++){
			teki_kihon bit = world.enemy(new Vector3(4,0,i*2));
			bits[i] = bit.gameObject.AddComponent<zako2_madball>();
			bits[i].cmp = bit;
			bits[i].hontai = 1;
			bits[i].shot = world.gun();
		}
		world.run(1/60f);
		// By the end of the first frame the script has set life to 150 at rank 400.
		Assert.Equal(150, body.life);
		// Behind the play plane the body only comes forward in z.
		Assert.Equal(0, body.transform.position.y);
		world.run(1.5f);
		// Only the bit inside the z band fires.
		Assert.Single(guns());
		Assert.Equal(bits[0].transform, guns()[0].transform.parent);
		Assert.Equal(0.2f, guns()[0].autodeath);
		Assert.Equal(10, guns()[0].bulletspeed);
		Assert.Equal(-4.25, body.transform.position.y,2);
		Assert.True(body.transform.position.z < 0);
		Assert.Equal(273, ball.body.localRotation.eulerAngles.z,1);
		// Guns come at 1.5 s and 3 s; with autodeath 0.2 the first is gone well before the second
		// appears, leaving one.
		world.run(1.55f);
		Assert.Single(guns());
	}

	[Fact]
	public void spike_flies_along_x_and_turns_to_the_hero_for_3_seconds () {
		world.make();
		zako3_toge[] spikes = new zako3_toge[2];
		for(int i=0;i<2;i++){
			teki_kihon teki = world.enemy(new Vector3(i*5,0,0));
			spikes[i] = teki.gameObject.AddComponent<zako3_toge>();
			spikes[i].cmp = teki;
			spikes[i].nakami = world.child(teki,"nakami");
		}
		// With spd 0 this spike only turns; the hero at (0,-5) lies at 270 degrees, and from 0 it
		// turns the short way, reaching 315 by 0.25 s.
		spikes[0].spd = 0;
		// 225 degrees points from (5,0) straight at the hero at (0,-5).
		spikes[1].transform.rotation = Quaternion.Euler(0,0,225);
		world.run(0.25f);
		Assert.Equal(315, spikes[0].transform.rotation.eulerAngles.z,1);
		world.run(0.75f);
		Assert.Equal(270, spikes[0].transform.rotation.eulerAngles.z,1);
		// Aimed at the hero from the start, it flies straight at it.
		Assert.Equal(5-6*0.7071, spikes[1].transform.position.x,2);
		Assert.Equal(-6*0.7071, spikes[1].transform.position.y,2);
		world.run(2);
		// The hero moves after 3 s in all, and spike 0 stays at 270, so its turning has stopped.
		GameObject.Find("hero").transform.position = new Vector3(5,0,0);
		world.run(0.5f);
		Assert.Equal(270, spikes[0].transform.rotation.eulerAngles.z,1);
	}

	[Fact]
	public void crab_slides_to_z_0_faces_the_hero_and_fires_from_both_points () {
		world.make(100);
		// From (3,0,5) the hero at (0,-5) lies at atan2(-5,-3), which is 239.036 degrees, and the
		// crab faces that way by 0.3 s.
		teki_kihon teki = world.enemy(new Vector3(3,0,5));
		zako4_kani crab = teki.gameObject.AddComponent<zako4_kani>();
		crab.cmp = teki;
		crab.shot = world.gun();
		crab.shootpoint1 = world.child(teki,"shootpoint1").transform;
		crab.shootpoint2 = world.child(teki,"shootpoint2").transform;
		crab.shootpoint1.localPosition = new Vector3(0.5f,0,0);
		crab.shootpoint2.localPosition = new Vector3(-0.5f,0,0);
		world.run(0.3f);
		Assert.InRange(crab.transform.position.z,0.5f,5);
		Assert.Equal(239.036, crab.transform.rotation.eulerAngles.z,2);
		Assert.Empty(guns());
		world.run(0.4f);
		// z reaches 0 within 0.7 s, and one gun appears at each shoot point.
		Assert.Equal(0, crab.transform.position.z,3);
		Assert.Equal(2, guns().Count);
		Assert.Equal(crab.shootpoint1.position.x, guns()[0].transform.position.x,3);
		Assert.Equal(crab.shootpoint2.position.x, guns()[1].transform.position.x,3);
		Assert.Equal(3, guns()[0].spread);
		Assert.Equal(0.3f, guns()[1].autodeath);
		// Rank 100 gives these guns autodeath 0.3, so a second later none are left.
		world.run(1);
		Assert.Empty(guns());
	}

	[Fact]
	public void cylinder_follows_its_path_and_fires_after_a_second_on_screen () {
		world.make(200);
		path("path_s_left1",new Vector3(-3,3,0),new Vector3(-3,-3,0));
		teki_kihon teki = world.enemy(new Vector3(0,3,0));
		zako5_cyllinder c = teki.gameObject.AddComponent<zako5_cyllinder>();
		c.cmp = teki;
		c.shot = world.gun();
		c.body = world.child(teki,"body");
		c.shootpoint1 = world.child(teki,"shootpoint1").transform;
		c.shootpoint1.localPosition = new Vector3(0,0.5f,0);
		world.run(0.95f);
		Assert.Empty(guns());
		// The gun appears between 0.95 s and 1.05 s, at the shoot point.
		world.run(0.1f);
		Assert.Single(guns());
		Assert.Equal(c.shootpoint1.position.y, guns()[0].transform.position.y,3);
		Assert.Equal(2, guns()[0].type);
		world.run(5);
		Assert.Equal(-3, c.transform.position.y,3);
		Assert.Single(guns());
	}

	[Fact]
	public void food_stall_advances_and_its_parts_fire_in_turn () {
		world.make(100);
		teki_kihon teki = world.enemy(Vector3.zero);
		teki.life = 200;
		zako6_yatai body = teki.gameObject.AddComponent<zako6_yatai>();
		body.cmp = teki;
		body.childrenn = world.child(teki,"parts");
		// Four parts, with partstype 1 to 4, share the body's teki_kihon as their cmp.
		for(int i=1;i<=4;i++){
			zako6_yatai part = world.child(body.childrenn.transform,"part").AddComponent<zako6_yatai>();
			part.cmp = teki;
			part.partstype = i;
			part.shot = world.gun();
		}
		world.run(0.1f);
		Assert.Single(guns());
		world.run(0.2f);
		Assert.Equal(2, guns().Count);
		world.run(0.4f);
		// Guns come in turn: one by 0.1 s, two by 0.3 s and four by 0.7 s.
		Assert.Equal(4, guns().Count);
		Assert.Equal(3, guns()[3].spread);
		Assert.Equal(0.45f, guns()[3].firerate);
		// The body moves 4.2 units a second in x, so it is at 2.94 after 0.7 s.
		Assert.Equal(4.2*0.7, body.transform.position.x,2);
		Object.Destroy(body.childrenn.transform.GetChild(0).gameObject);
		world.run(0.1f);
		Assert.Equal(200, teki.life);
		for(int i=0;i<3;i++){
			Object.Destroy(body.childrenn.transform.GetChild(i).gameObject);
		}
		world.run(0.1f);
		// Losing one part leaves life at 200; destroying the remaining parts halves it to 100.
		Assert.Equal(100, teki.life);
	}

	[Fact]
	public void enemy_gun_fires_volleys_and_leaves_after_autodeath () {
		world.make(200);
		// spd 0 holds the enemy still, so only its gun's volleys are counted.
		basic(Vector3.zero,100).spd = 0;
		world.run(2/60f);
		// Rank 200: rings of 9 every 0.8 s for 3 s.
		Assert.Equal(9, Engine.All<bullet_teki>().Count);
		world.run(0.8f);
		Assert.Equal(18, Engine.All<bullet_teki>().Count);
		world.run(2.1f);
		Assert.Single(guns());
		world.run(0.1f);
		// The gun is made on the first frame; it is still there at about 2.93 s and gone by 3.03
		// s.
		Assert.Empty(guns());
	}

	[Fact]
	public void enemy_gun_shapes_fan_spray_ring_and_turning_ring () {
		world.make();
		GameObject prefab = world.gun();
		int[] types = {0,1,2,3};
		int[] spreads = {3,5,4,4};
		for(int i=0;i<4;i++){
			// The guns sit at x 0, 2, 4 and 6, rotated to 90 degrees, and bulletspeed 0 keeps each
			// bullet at its gun's x.
			bulletspawner gun = (Object.Instantiate(prefab,new Vector3(i*2,0,0),Quaternion.Euler(0,0,90)) as GameObject).GetComponent<bulletspawner>();
			gun.type = types[i];
			gun.spread = spreads[i];
			gun.bulletspeed = 0;
		}
		world.run(1/60f);
		// One second plus a frame gives two volleys from each gun.
		world.run(1);
		List<float>[] angles = {new List<float>(),new List<float>(),new List<float>(),new List<float>()};
		foreach(bullet_teki t in Engine.All<bullet_teki>()){
			Assert.Equal(0, t.spd);
			// x/2 picks the gun; rounding and % 360 make 360 read as 0.
			angles[(int)System.Math.Round(t.transform.position.x/2)].Add((float)System.Math.Round(t.transform.rotation.eulerAngles.z)%360);
		}
		for(int i=0;i<4;i++){
			angles[i].Sort();
		}
		// A fan of three at 10 degree steps around 90, fired twice.
		Assert.Equal(new float[]{80,80,90,90,100,100}, angles[0]);
		Assert.Equal(10, angles[1].Count);
		// A spray of five per volley, each within 30 degrees of 90.
		Assert.All(angles[1], a => Assert.InRange(a,60,120));
		// A ring of four at 90 degree steps, fired twice.
		Assert.Equal(new float[]{0,0,90,90,180,180,270,270}, angles[2]);
		// The turning ring's second volley sits 45 degrees on from its first.
		Assert.Equal(new float[]{0,45,90,135,180,225,270,315}, angles[3]);
	}
}
