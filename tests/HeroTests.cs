/*
 * HeroWorld gives the mission tests a shared setup: a new-game save, a loaded level, the spawned
 * p1Control and both regeneration rates at 0. It also provides helpers that find objects, send
 * trigger and collision messages, spawn prefabs and step until a condition holds. HeroTests then
 * drive the hero through attacks, skills, pickups, caps and cheats, checking the hp, sp and
 * PlayerPrefs values that result.
 */
using UnityEngine;
using Xunit;

/// <summary>A mission with the new-game save, no regeneration; callBase spawns the hero.</summary>
public abstract class HeroWorld : World
{
	protected p1Control hero;

	protected void Mission(string level = "mission_1", System.Action extra = null)
	{
		new creatNewGame().p1Set();
		Scenes.Register();
		Engine.Scene(level, () => Scenes.Mission(extra));
		Engine.LoadLevel(level);
		Engine.Frame();
		hero = Find("p1").GetComponent<p1Control>();
		// The rates are cleared after the level loads so that no regeneration changes the figures
		// the tests check.
		PlayerPrefs.SetFloat("p1_hp_spd", 0);
		PlayerPrefs.SetFloat("p1_sp_spd", 0);
	}

	/// <summary>
	/// Spawns the ball prefab at the origin and reports a collision with it to the hero at once.
	/// </summary>
	protected void Pick(string ball) { hero.gameObject.SendMessage("OnCollisionEnter", new Collision(Spawn("enemy/" + ball, 0, 0))); }

	protected static GameObject Find(string path) { return GameObject.Find(path); }
	protected static GameObject Ui(string path) { return Find("/UI Root/" + path); }
	/// <summary>
	/// The message carries the other object's Collider, as a real trigger call would.
	/// </summary>
	protected static void Touch(GameObject go, string message, Component other) { go.SendMessage(message, other.GetComponent<Collider>()); }

	protected static GameObject Spawn(string prefab, float x, float z)
	{
		return (GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(x, 0, z), Quaternion.identity);
	}

	protected static void Until(System.Func<bool> done)
	{
		// Steps one frame at a time until done holds, and fails after 2000 frames instead of
		// hanging.
		for (int i = 0; !done(); i++)
		{
			Assert.True(i < 2000);
			Engine.Frame();
		}
	}

	/// <summary>Press attack, then the swing touches the enemy.</summary>
	protected static void Hit(GameObject enemy)
	{
		// Waits 25 frames before pressing attack, then touches the swing trigger to the enemy one
		// frame after the press.
		Engine.Frames(25);
		Click(Ui("p1Button/p1_attack"));
		Engine.Frame();
		Touch(Find("p1/atkTri"), "OnTriggerStay", enemy.transform);
	}
}

/// <summary>The hero in a mission.</summary>
public class HeroTests : HeroWorld
{
	[Fact]
	public void HeroFightsUsesSkillsMovesAndDies()
	{
		Mission();
		GameObject s1 = Ui("p1Button/p1_skill_1"), s2 = Ui("p1Button/p1_skill_2"), s3 = Ui("p1Button/p1_skill_3");
		Assert.Equal("170/170", Ui("UI/hp/hp_slider/hp_Label").GetComponent<UILabel>().text);

		// An enemy in range turns the hero to it.
		GameObject enemy = Spawn("enemy/ai02", -3, 0);
		ai02 ai = enemy.GetComponent<ai02>();
		ai.HP = 100;
		Engine.Frames(30);
		// The enemy at x -3 turns the hero to face roughly 270.
		Assert.InRange(hero.transform.eulerAngles.y, 260, 280);
		Animation anim = hero.GetComponent<Animation>();
		Rigidbody body = enemy.GetComponent<Rigidbody>();
		for (int i = 0; i < 4; i++)
		{
			Click(Ui("p1Button/p1_attack"));
			Until(() => anim.IsPlaying("p1Atk0" + i));
			float sp = hero.sp;
			Vector3 v = body.velocity;
			Touch(Find("p1/atkTri"), "OnTriggerStay", enemy.transform);
			// Each swing takes 10, so HP goes 90, 80, 70, 60. Each swing also adds 1 to hero.sp
			// and 1 to the combo count.
			Assert.Equal(90 - 10 * i, ai.HP);
			Assert.Equal(sp + 1, hero.sp);
			Assert.Equal(i + 1, combo.Combo);
			// The push is 7 for the first three swings and 14 for the fourth.
			Assert.Equal(i == 3 ? 14 : 7, (body.velocity - v).magnitude, 3);
			Engine.Frames(11);
		}
		Assert.Equal(4f, PlayerPrefs.GetFloat("hitRate_son"));
		gameControl.hurt = 30;
		Engine.Frame();
		Assert.Equal(140f, hero.hp);
		// Taking damage sets the combo count back to 0.
		Assert.Equal(0, combo.Combo);

		// Skill 2 costs 25 and halves damage (p1_s2_dr); a cooldown hides all three buttons.
		Click(s2);
		Assert.Equal(29f, hero.sp);
		gameControl.hurt = 30;
		Engine.Frame();
		// Skill 2 halves the 30 to 15: 140 - 15 = 125.
		Assert.Equal(125f, hero.hp);
		Assert.False(s1.activeSelf || s2.activeSelf || s3.activeSelf);
		Engine.Seconds(2.1f);
		Assert.True(s1.activeSelf);

		// Skill 1 costs 10 and dashes 15 steps, taking no damage.
		Vector3 at = hero.transform.position;
		Click(s1);
		gameControl.hurt = 40;
		Engine.Frames(20);
		Assert.Equal(125f, hero.hp);
		// Skill 1 takes 10 from 29, leaving 19, and the 40 in hurt does nothing.
		Assert.Equal(19f, hero.sp);
		Assert.True(Vector3.Distance(at, hero.transform.position) > 2);

		// Skill 3 costs 50; its area hits for p1_atk x p1_s3_atk on every 13th step.
		hero.sp = 100;
		Engine.Frames(10);
		Click(s3);
		Assert.Equal(50f, hero.sp);
		at = hero.transform.position;
		EasyJoystick.Move(new Vector2(1, 0));
		for (int i = 0; i < 26; i++)
		{
			Engine.Frame();
			Touch(Find("p1/skill3Tri"), "OnTriggerStay", enemy.transform);
			// The area hits on frames 12 and 25 for 8 each, so HP steps from 60 to 52 to 44.
			Assert.Equal(i < 12 ? 60 : i < 25 ? 52 : 44, ai.HP);
		}
		// The two area hits add 1 each: 50 + 2 = 52.
		Assert.Equal(52f, hero.sp);

		Pick("hpBall");
		Pick("spBall");
		// The hpBall adds 20 (125 to 145) and the spBall adds 5 (52 to 57).
		Assert.Equal(145f, hero.hp);
		Assert.Equal(57f, hero.sp);

		// The stick is locked in skill 3 and by teachLock, else turns and moves by p1_spd.
		Until(() => !anim.IsPlaying("p1Skill3"));
		p1Control.teachLock = true;
		EasyJoystick.Move(new Vector2(1, 0));
		p1Control.teachLock = false;
		// While teachLock is set, the stick move leaves the hero where it was.
		Assert.Equal(0, Vector3.Distance(at, hero.transform.position), 3);
		EasyJoystick.Move(new Vector2(1, 0));
		Engine.Frame();
		Assert.Equal(90f, hero.transform.eulerAngles.y, 2);
		// One frame of movement at 90 degrees covers 0.1 along x.
		Assert.Equal(at.x + 0.1f, hero.transform.position.x, 3);
		EasyJoystick.Release();
		Assert.True(anim.IsPlaying("p1Idle"));

		// Each second: p1_hp_spd % of max hp (whole), p1_sp_spd sp, mission time.
		PlayerPrefs.SetFloat("p1_hp_spd", 3);
		PlayerPrefs.SetFloat("p1_sp_spd", 2);
		int time = PlayerPrefs.GetInt("missionTime");
		Engine.Seconds(1);
		// 3% of 170 is 5.1; only the whole 5 is added, taking 145 to 150, and sp gains 2.
		Assert.Equal(150f, hero.hp);
		Assert.Equal(59f, hero.sp);
		Assert.Equal(time + 1, PlayerPrefs.GetInt("missionTime"));

		gameControl.hurt = 500;
		Engine.Frame();
		Assert.Equal(0f, hero.hp);
		Assert.True(missionKey.playerDead);
		// At 0 the death disables p1Control and removes p1/v1.
		Assert.False(hero.enabled || Find("p1/v1") != null);
	}

	[Fact]
	public void APressWithoutSpOnlyStartsTheCooldown()
	{
		Mission();
		PlayerPrefs.SetInt("p1_s2_time", 10);
		GameObject[] s = { Ui("p1Button/p1_skill_1"), Ui("p1Button/p1_skill_2"), Ui("p1Button/p1_skill_3") };
		float[] length = { 0.5f, 2, 3 };
		Vector3 at = hero.transform.position;
		for (int i = 0; i < 3; i++)
		{
			hero.sp = 100;
			Engine.Frame();
			hero.sp = 5;
			Click(s[i]);
			gameControl.hurt = 20;
			// Stops just short of each cooldown length: 0.5 s, 2 s and 3 s. With p1_s2_time at 10,
			// skill 2's cooldown stays at 2 s.
			Engine.Seconds(length[i] - 0.06f);
			Assert.Equal(5f, hero.sp);
			// Without enough sp no effect starts, so each round's 20 lands in full: 150, 130, 110.
			Assert.Equal(150 - 20 * i, hero.hp);
			Assert.NotEqual(0f, new[] { hero.cd1, hero.cd2, hero.cd3 }[i]);
			Engine.Seconds(0.1f);
			Assert.Equal(0f, new[] { hero.cd1, hero.cd2, hero.cd3 }[i]);
		}
		Assert.Equal(0, Vector3.Distance(at, hero.transform.position), 3);

		hero.sp = 100;
		Engine.Frame();
		Click(s[1]);
		gameControl.hurt = 20;
		Engine.Frame();
		// With enough sp, skill 2 halves 20 to 10. Ten frames later the full 20 lands again.
		Assert.Equal(100f, hero.hp);
		Engine.Frames(10);
		gameControl.hurt = 20;
		Engine.Frame();
		Assert.Equal(80f, hero.hp);
	}

	[Fact]
	public void BarsKeepTheirCaps()
	{
		Mission();
		Pick("hpBall");
		Engine.Frames(2);
		// An hpBall at full hp leaves it at 170.
		Assert.Equal(170f, hero.hp);
		gameControl.hurt = 118;
		Engine.Frames(2);
		Assert.Null(Ui("UI/hpLight"));
		gameControl.hurt = 1;
		Engine.Frames(2);
		// hpLight is absent at 52 and appears at 51.
		Assert.NotNull(Ui("UI/hpLight"));

		// A full bar lifts the evolution block, not in AR; the tutorial stops at 99.
		hero.sp = 150;
		Engine.Frame();
		// Both ends are clamped: 150 becomes 100 and -3 becomes 0.
		Assert.Equal(100f, hero.sp);
		Assert.Null(Ui("UI/UIVoice/evolution_off"));
		hero.sp = -3;
		Engine.Frame();
		Assert.Equal(0f, hero.sp);
		foreach (string level in new[] { "mission_0", "mission_AREarth" })
		{
			Mission(level);
			hero.sp = 150;
			Engine.Frame();
			// In mission_0 the cap is 99. In both levels evolution_off stays in place.
			Assert.Equal(level == "mission_0" ? 99f : 100f, hero.sp);
			Assert.NotNull(Ui("UI/UIVoice/evolution_off"));
		}
	}

	[Fact]
	public void CheatsAndSecondAttackButton()
	{
		// p1p2 is set before the mission loads, and the second attack button depends on it.
		PlayerPrefs.SetInt("p1p2", 1);
		cheatON on = null;
		Mission(extra: () =>
		{
			Scenes.Add<cheatHP>("cheatHP");
			Scenes.Add<cheatSP>("cheatSP");
			Scenes.Add<cheat_lvup>("lvup");
			Scenes.Add<playerAttack>("attack2");
			on = Scenes.Add<cheatON>("cheatON");
			on.uiCheat = Scenes.Obj("uiCheat");
		});
		Assert.False(on.uiCheat.activeSelf);
		on.uiCheatON = true;
		Engine.Frame();
		Assert.True(on.uiCheat.activeSelf);

		foreach (float hp in new[] { 170f, 70f })
		{
			Click(Find("cheatHP"));
			gameControl.hurt = 100;
			Engine.Frame();
			// The first cheatHP click restores 170 and blocks the 100. The second click ends that,
			// leaving 70.
			Assert.Equal(hp, hero.hp);
		}
		foreach (float sp in new[] { 100f, 0f })
		{
			Click(Find("cheatSP"));
			hero.sp = 0;
			Engine.Frame();
			// cheatSP holds 100 while on, and after the second click the 0 stays.
			Assert.Equal(sp, hero.sp);
		}
		Click(Find("lvup"));
		Engine.Frames(2);
		Assert.Equal(2, PlayerPrefs.GetInt("p1_lv"));
		// The level-up cheat brings p1_lv to 2 and hp to 190.
		Assert.Equal(190f, hero.hp);

		Click(Find("attack2"));
		Engine.Frame();
		Assert.True(hero.GetComponent<Animation>().IsPlaying("p1Atk00"));
	}
}
