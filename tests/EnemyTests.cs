using UnityEngine;
using Xunit;

/// <summary>The enemies, their spawners, taunts and drops.</summary>
public class EnemyTests : HeroWorld
{
	/// <summary>
	/// The effect child starts with emission off, so a test can wait for the AI to switch it on as
	/// the sign of a phase.
	/// </summary>
	static GameObject Effect(Component parent, bool active = true)
	{
		GameObject p = Scenes.Obj("effect", parent.gameObject, active);
		p.AddComponent<ParticleSystem>().enableEmission = false;
		return p;
	}

	static T Body<T>(string name) where T : Component, new()
	{
		GameObject b = Scenes.Obj(name);
		b.AddComponent<Rigidbody>();
		b.AddComponent<SphereCollider>();
		return b.AddComponent<T>();
	}

	/// <summary>
	/// When body is true, the Animation goes on a child named "body"; otherwise it goes on the
	/// root.
	/// </summary>
	static T Enemy<T>(string name, bool body, params string[] clips) where T : Component, new()
	{
		T ai = Body<T>(name);
		ai.tag = "enemy";
		Animation a = (body ? Scenes.Obj("body", ai.gameObject) : ai.gameObject).AddComponent<Animation>();
		// Clips ending in "Walk" get infinite length so they never finish on their own. Every
		// other clip lasts 0.5 s.
		foreach (string c in clips) a.AddClip(c, c.EndsWith("Walk") ? float.PositiveInfinity : 0.5f);
		return ai;
	}

	static void Prefabs()
	{
		Engine.Prefab("enemy/ai01", () =>
		{
			ai01 ai = Enemy<ai01>("ai01", false, "a101IdleWalk", "a101Attack");
			ai.attack_pre = Effect(ai);
			// All three shots and the hit share one effect, so any of them turns on the same
			// emission.
			ai.attack_shot_1 = ai.attack_shot_2 = ai.attack_shot_3 = ai.attack_hit = Effect(ai);
			return ai.gameObject;
		});
		Engine.Prefab("enemy/ai03", () =>
		{
			ai03 ai = Enemy<ai03>("ai03", true, "a103Walk", "a103Attack", "a103AttackPre");
			ai.body = ai.GetComponentInChildren<Animation>().gameObject;
			ai.body.AddComponent<ai03fixani>().aniSpeed = 1;
			ai.attackPre = Effect(ai, false);
			return ai.gameObject;
		});
		Engine.Prefab("enemy/ai03BallPar", () =>
		{
			ai03Ball b = Body<ai03Ball>("ai03BallPar");
			b.attackDamage = 15;
			return b.gameObject;
		});
		Engine.Prefab("enemy/spBall", () => Body<soulball2>("spBall").gameObject);
	}

	static int Exp { get { return PlayerPrefs.GetInt("p1_exp"); } }

	/// <summary>
	/// `new` hides the base Mission. The prefabs and p1_lv 9 are set after the level and hero
	/// already exist.
	/// </summary>
	new void Mission(string level = "mission_1", System.Action extra = null)
	{
		base.Mission(level, extra);
		Prefabs();
		PlayerPrefs.SetInt("p1_lv", 9);
	}

	[Fact]
	public void Ai02WakesStrikesAndDropsRewards()
	{
		Mission("mission_2", () =>
		{
			bornTrigger t = Scenes.Add<bornTrigger>("bornTrigger");
			t.enemy01 = (GameObject)Object.Instantiate(Resources.Load("enemy/ai02"), new Vector3(0, 0, 4), Quaternion.identity);
			t.enemy01.SetActive(false);
			t.door1 = Scenes.Obj("door", null, false);
		});
		// The hero entering the trigger wakes the inactive ai02. Within 15 frames the trigger has
		// removed itself and the door is still there.
		Touch(Find("bornTrigger"), "OnTriggerEnter", hero);
		Engine.Frames(15);
		Assert.Null(Find("bornTrigger"));
		Assert.NotNull(Find("door"));
		GameObject enemy = Find("ai02");
		ai02 ai = enemy.GetComponent<ai02>();
		UISlider panel = Find("enemyHpPanel(Clone)").GetComponent<UISlider>();
		// The enemy HP panel is already showing and sits at alpha 0.4.
		Assert.Equal(0.4f, panel.alpha, 3);

		// It chases, winds up and strikes for 20 with a push.
		Collider strike = ai.atkTri.GetComponent<Collider>();
		Until(() => strike.enabled);
		// The strike opens once ai02 has closed from z 4 to between 0 and 2.
		Assert.InRange(enemy.transform.position.z, 0, 2);
		Assert.Equal(1f, PlayerPrefs.GetFloat("dodgeRate"));
		Touch(ai.atkTri, "OnTriggerEnter", hero);
		// The strike pushes the hero at speed 10. The velocity is cleared so movement does not
		// spoil later checks.
		Assert.Equal(10, hero.GetComponent<Rigidbody>().velocity.magnitude, 3);
		hero.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Engine.Frame();
		// After one frame the hero has taken 20: 170 - 20 = 150.
		Assert.Equal(150f, hero.hp);
		Engine.Frames(21);
		// 21 frames later the strike window has closed again.
		Assert.False(strike.enabled);
		// An interrupt in the strike window restarts the wind-up with the trigger off.
		Until(() => strike.enabled);
		ai.Interrupt();
		Engine.Frame();
		Assert.False(strike.enabled);

		// At 0 HP: 2 exp in mission 2, a key, one hp and three sp balls.
		Hit(enemy);
		Engine.Frame();
		// One hit leaves 2/3 on the panel, so the third hit kills the enemy.
		Assert.Equal(2 / 3f, panel.value, 3);
		Hit(enemy);
		Hit(enemy);
		Engine.Frames(2);
		// Both the enemy and its panel are destroyed on death.
		Assert.True(enemy == null && panel == null);
		Assert.Equal(2, Exp);
		Assert.Equal(1, gameControl.key);

		// Soul balls fly to p1 only when near; all are picked up.
		GameObject ball = Find("spBall(Clone)");
		hero.transform.position = ball.transform.position + new Vector3(5, 0, 0);
		Engine.Frames(5);
		// At 5 away the sp ball stays still. At 2 away it starts moving toward the hero along +x.
		Assert.Equal(Vector3.zero, ball.GetComponent<Rigidbody>().velocity);
		hero.transform.position = ball.transform.position + new Vector3(2, 0, 0);
		Engine.Frames(5);
		Assert.True(ball.GetComponent<Rigidbody>().velocity.x > 0);
		// Sends a collision for each remaining ball until neither kind is left, stepping a frame
		// between pickups.
		for (GameObject b; (b = Find("spBall(Clone)") ?? Find("hpBall(Clone)")) != null; Engine.Frame())
			hero.gameObject.SendMessage("OnCollisionEnter", new Collision(b));
		Assert.Equal(new[] { 1, 3 }, new[] { PlayerPrefs.GetInt("gethpBall"), PlayerPrefs.GetInt("getspBall") });
	}

	[Fact]
	public void Ai01ChargeHurtsOnce()
	{
		Mission();
		GameObject enemy = Spawn("enemy/ai01", 0, 40);
		ai01 ai = enemy.GetComponent<ai01>();
		Engine.Frames(20);
		// At z 40 the enemy is out of range and has not moved after 20 frames.
		Assert.Equal(40, enemy.transform.position.z, 2);
		enemy.transform.position = new Vector3(0, 0, 20);
		Until(() => ai.attack_pre.GetComponent<ParticleSystem>().enableEmission);
		// Emission on attack_pre marks the wind-up, which starts once ai01 reaches z 4 to 5.
		Assert.InRange(enemy.transform.position.z, 4, 5);
		Collision contact = new Collision(hero.gameObject);
		// Contact during the wind-up does no harm; hurt is still 0 when the shot starts.
		enemy.SendMessage("OnCollisionStay", contact);
		Until(() => ai.attack_shot_1.GetComponent<ParticleSystem>().enableEmission);
		Assert.Equal(0f, gameControl.hurt);
		enemy.SendMessage("OnCollisionStay", contact);
		enemy.SendMessage("OnCollisionStay", contact);
		// Two contacts during the shot still add only one 40 to hurt, so the next frame gives 170
		// - 40 = 130.
		Assert.Equal(40f, gameControl.hurt);
		Engine.Frame();
		Assert.Equal(130f, hero.hp);

		ai.HP = 10;
		Hit(enemy);
		Engine.Frames(2);
		Assert.Equal(1, Exp);
		ai = Spawn("enemy/ai01", 0, 40).GetComponent<ai01>();
		ai.itBoss = true;
		ai.HP = 0;
		Engine.Frames(3);
		// A boss death adds 5 exp on top of the earlier 1 and raises the key count to 2.
		Assert.Equal(6, Exp);
		Assert.Equal(2, gameControl.key);
	}

	[Fact]
	public void Ai03BacksOffAndShoots()
	{
		Mission();
		GameObject enemy = Spawn("enemy/ai03", 0, 10);
		ai03 ai = enemy.GetComponent<ai03>();
		Animation body = ai.body.GetComponent<Animation>();
		Engine.Frames(10);
		Assert.True(enemy.transform.position.z > 10);
		Assert.True(body.IsPlaying("a103Walk"));

		// Held by a wall inside 15, it attacks after 3 s: a charge, then a ball at p1.
		System.Func<bool> held = () => { enemy.transform.position = new Vector3(0, 2, 10); return false; };
		Until(() => held() || ai.attackPre.activeSelf);
		Assert.True(body.IsPlaying("a103AttackPre"));
		Until(() => held() || Find("ai03BallPar(Clone)") != null);
		Assert.False(ai.attackPre.activeSelf);
		Assert.True(body.IsPlaying("a103Attack"));
		GameObject ball = Find("ai03BallPar(Clone)");
		// The ball touching its own shooter sends it toward the hero along -z.
		Touch(ball, "OnTriggerEnter", enemy.transform);
		Engine.Frame();
		Assert.True(ball.GetComponent<Rigidbody>().velocity.z < 0);
		Touch(ball, "OnTriggerEnter", hero);
		Engine.Frame();
		Assert.True(ball == null);
		// A ball hit does 15, its attackDamage: 170 - 15 = 155.
		Assert.Equal(155f, hero.hp);

		Collider wall = Body<SphereCollider>("wall");
		wall.tag = "SceneObjects";
		ball = Spawn("enemy/ai03BallPar", 0, 5);
		// A ball striking a "SceneObjects" wall is destroyed without hurting the hero.
		Touch(ball, "OnTriggerEnter", wall);
		Engine.Frame();
		Assert.True(ball == null);
		Assert.Equal(155f, hero.hp);

		Hit(enemy);
		// One hit takes ai03 from 100 to 90.
		Assert.Equal(90f, ai.HP);
		ai.HP = 0;
		Engine.Frames(2);
		Assert.Equal(2, Exp);
		ai = Spawn("enemy/ai03", 0, 40).GetComponent<ai03>();
		ai.itBoss = true;
		ai.HP = 0;
		Engine.Frames(3);
		// The boss ai03 adds 7 exp: 2 + 7 = 9.
		Assert.Equal(9, Exp);
	}

	[Fact]
	public void TutorialAi02DeathsLeadTheTask()
	{
		Mission("mission_0");
		ai02 ai = Spawn("enemy/ai02", 0, 5).GetComponent<ai02>();
		ai.body = Scenes.Obj("body", ai.gameObject);
		ai.body.AddComponent<Animation>().AddClip("a102Walk", 1);
		ai.body.AddComponent<ai02fixani>().aniSpeed = 1;
		Engine.Frames(2);
		Assert.True(ai.body.GetComponent<Animation>().IsPlaying("a102Walk"));
		ai.HP = 0;
		Engine.Frames(2);
		// In mission_0 the first ai02 death sets callEnemy to 3 and opens the skill-teaching
		// panel.
		Assert.Equal(3, callenemy.callEnemy);
		Assert.NotNull(Ui("TeachUI(Clone)/teach3_skill"));

		callenemy.skillTaskTri = 1;
		callenemy.skillTask = 1;
		ai = Spawn("enemy/ai02", 0, 5).GetComponent<ai02>();
		Engine.Frame();
		ai.HP = 0;
		Engine.Frames(3);
		Assert.Equal(2, callenemy.callEnemy);
		// With both task statics at 1, a death sets callEnemy to 2 and leaves exactly one ai02 in
		// enemyTemp.
		Assert.Single(p1Control.enemyTemp);

		callenemy.skillTask = 3;
		Find("ai02").GetComponent<ai02>().HP = 0;
		Engine.Frames(2);
		// At skillTask 3 the next death sets overTeach and brings exp to 3.
		Assert.Equal(1, callenemy.overTeach);
		Assert.Equal(3, Exp);
	}

	[Fact]
	public void SpawnersBringEnemiesOnceAndOneAKey()
	{
		monsterEvent_1 ev = null;
		Mission(extra: () =>
		{
			particleBorn born = Scenes.Add<particleBorn>("born");
			born.bornTime_s = 0.5f;
			born.removeTime_s = 1;
			born.enemy = (GameObject)Resources.Load("enemy/ai02");
			ev = Scenes.Add<monsterEvent_1>("event");
			ev.tri = Scenes.Add<bornTrigger>("tri");
			ev.door1 = Scenes.Obj("door1");
			ev.enemyType1 = ev.enemyType2 = born.enemy;
			ev.amount1 = 2;
			ev.amount2 = 1;
			ev.x1 = 10;
		});
		Engine.Frames(24);
		Assert.Empty(p1Control.enemyTemp);
		Engine.Frames(2);
		// With bornTime_s 0.5, the spawn lands between frame 24 and frame 26.
		Assert.Single(p1Control.enemyTemp);
		Engine.Frames(30);
		Assert.Null(Find("born"));
		// Once removeTime_s has passed, the spawner object is gone and no second enemy has
		// appeared.
		Assert.Single(p1Control.enemyTemp);

		// After its trigger, one enemy per key gained.
		gameControl.key = 1;
		Touch(ev.tri.gameObject, "OnTriggerEnter", p1Control.enemyTemp[0]);
		Engine.Frames(2);
		// The trigger ignores an enemy entering it; only the hero adds a spawn.
		Assert.Single(p1Control.enemyTemp);
		Touch(ev.tri.gameObject, "OnTriggerEnter", hero);
		Engine.Frames(3);
		Assert.Equal(2, p1Control.enemyTemp.Count);
		gameControl.key = 2;
		Engine.Frames(2);
		// Raising the key count to 2 leaves door1 in place.
		Assert.NotNull(Find("door1"));
		gameControl.key = 3;
		Engine.Frames(2);
		Assert.Equal(4, p1Control.enemyTemp.Count);
		// At 3 keys there are 4 enemies and door1 has been removed.
		Assert.Null(Find("door1"));
	}

	[Fact]
	public void TauntsShowAndFadeIn()
	{
		Mission();
		Scenes.Add<boss01Dialogue>("boss");
		Scenes.Add<destory_this>("destroyed").destroyTime = 1;
		Engine.Frames(15);
		GameObject box = Find("dialogue(Clone)");
		Assert.Equal("敗也敗也......", box.GetComponentInChildren<UILabel>().text);
		// The taunt box starts faded at alpha 0.4.
		Assert.Equal(0.4f, box.GetComponent<UISprite>().alpha, 3);
		Engine.Seconds(2.7f);
		Assert.Null(Find("destroyed"));
		// After 2.7 s destory_this has removed its object and boss01Dialogue has removed its own
		// component.
		Assert.Null(Find("boss").GetComponent<boss01Dialogue>());
		Object.Destroy(box);
		Engine.Frame();

		// A taunt shows on about one roll in three.
		dialogueEnemy taunt = null;
		// A new speaker is added each frame until a box appears, with 60 tries as the limit.
		for (int i = 0; i < 60 && Find("dialogue(Clone)") == null; i++)
		{
			taunt = Scenes.Add<dialogueEnemy>("speaker");
			taunt.transform.position = new Vector3(3, 0, 0);
			Engine.Frame();
		}
		box = Find("dialogue(Clone)");
		Assert.NotEqual("", box.GetComponentInChildren<UILabel>().text);
		Assert.Equal(3, box.transform.position.y, 3);
		Engine.Seconds(4);
		Assert.True(taunt == null);
		// After 4 s the speaker is destroyed but its box remains.
		Assert.True(box != null);
	}
}
