using System.Linq;
using UnityEngine;
using Xunit;

// The boss mission, mission_3.
public class BossTests : World
{
	StartTrigger trigger;
	bossCamera cam;
	GameObject hero, bossUI, camT, camT2, boss, ending;

	internal static void Until(System.Func<bool> done)
	{
		// The condition is checked before each frame, so one already true runs no frame; the
		// assert fails the test once 3000 frames pass without it.
		for (int i = 0; !done(); i++, Engine.Frame()) Assert.True(i < 3000);
	}

	/// <summary>
	/// Passes when the two points are less than 0.01 apart.
	/// </summary>
	internal static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f); }

	internal static void Faces(GameObject go, Vector3 point)
	{
		Vector3 d = point - go.transform.position;
		// The direction to point, scaled to length 1, must match the rotated forward axis; if the
		// object stands on point, the direction's parts become NaN and Near fails.
		Near(d * (1 / d.magnitude), go.transform.rotation * Vector3.forward);
	}

	static GameObject Obj(string name, GameObject parent, bool active = false, params string[] clips)
	{
		GameObject go = Scenes.Obj(name, parent, active);
		Animation a = clips.Length > 0 ? go.AddComponent<Animation>() : null;
		foreach (string c in clips) a.AddClip(c, float.PositiveInfinity);
		return go;
	}

	// The mission UI holds the talk; mission_3's stage the rest.
	void Load(string level = "mission_3", bool fight = false)
	{
		new creatNewGame().p1Set();
		PlayerPrefs.SetString("playerName", "Ada");
		Scenes.Register();
		// Resources.Load caches by path, so ui is the same object the prefab builder fills and
		// returns.
		GameObject ui = (GameObject)Resources.Load("mission/UI Root");
		Engine.Prefab("mission/UI Root", () =>
		{
			TalkSensor sensor = Scenes.Add<TalkSensor>("TalkBox", ui);
			GameObject t = sensor.bossTalk = Obj("bossTalk", sensor.gameObject);
			FinalBossTalk f = Scenes.Add<FinalBossTalk>("click", t);
			f.storyBox = t;
			f.storyLabel = Scenes.Add<UILabel>("label", t);
			f.storyLabelEffect = f.storyLabel.gameObject.AddComponent<TypewriterEffect>();
			f.nextTip = Obj("nextTip", t);
			(f.blackCurtain = Scenes.Add<UIPlayTween>("curtain", t)).tweenTarget = Obj("black", ui);
			SkipButton skip = Scenes.Add<SkipButton>("skip", t);
			skip.skipBox = skip.gameObject;
			skip.finalBossTalk = f;
			return ui;
		});
		Engine.Scene(level, () => Scenes.Mission(level == "mission_3" ? (System.Action)Stage : null));
		Engine.LoadLevel(level);
		hero = GameObject.Find("p1");
		bossUI = GameObject.Find("/UI Root/boss01UI(Clone)");
		// boss is set by Stage during LoadLevel and starts inactive, so a fight test switches it
		// on before the first frame.
		if (fight) boss.SetActive(true);
		Engine.Frame();
	}

	void Stage()
	{
		GameObject stage = GameObject.Find("stageEvent"), monster = Obj("Monster", stage, true);
		trigger = Scenes.Add<StartTrigger>("StartTrigger", stage);
		trigger.npcBox = Obj("npcBox", stage);
		trigger.easyTouch = GameObject.Find("EasyTouch");
		GameObject opening = trigger.bossOpening = Obj("bossOpening", stage);
		(trigger.npc01 = trigger.npc02 = Scenes.Add<UIPlayTween>("npcTween", stage)).tweenTarget = Obj("npc", stage);
		Scenes.Add<bossBGM>("bossBGM", stage);
		bossCamera2 c2 = (camT = Obj("bossCameraT", stage, true)).AddComponent<bossCamera2>();
		c2.timeStart2 = 2 * (c2.timeStart = 5);
		Obj("boss01_opening", monster, true, "boss01Opening").AddComponent<boss01Opening>().aniSpeed = 1;
		boss = Obj("boss01", monster, false, "boss01Idle", "boss01Tired");
		boss.tag = "enemy";
		boss.transform.position = new Vector3(0, 5, 40);
		boss.AddComponent<Rigidbody>();
		boss.AddComponent<SphereCollider>();
		boss01 b = boss.AddComponent<boss01>();
		b.HP = 20;
		(b.atkTri = Obj("atkTri", boss, true)).AddComponent<boss01atkTri>().leader = boss.transform;
		b.atkTri.AddComponent<SphereCollider>().enabled = false;
		b.attack_pre = Obj("attack_pre", boss);
		b.attack_shot_1 = b.attack_shot_2 = Obj("shot", boss, true);
		b.attack_shot_1.AddComponent<ParticleSystem>().enableEmission = false;
		b.attack_hit = (GameObject)Resources.Load("boss/hit");
		b.bossAttack = (GameObject)Resources.Load("boss/attack");
		ending = Obj("boss01_ending", monster, false, "boss01End");
		ending.transform.position = new Vector3(3, 0, 4);
		ending.AddComponent<boss01Ending>().aniSpeed = 0.5f;
		ending.GetComponent<boss01Ending>().directionalLight = GameObject.Find("Directional light").GetComponent<Light>();
		(camT2 = Obj("bossCameraT2", stage, true)).AddComponent<focus_boss>().target = ending.transform;
		cam = c2.bC = opening.AddComponent<bossCamera>();
		cam.boss01Fight = boss;
		cam.boss01_ending = ending;
		cam.endTime = -12;
		// Each public GameObject field of bossCamera still null gets an inactive child of
		// bossOpening named after it; door and bossDialogue, checked later, come from this.
		foreach (var f in typeof(bossCamera).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(cam) == null))
			f.SetValue(cam, Obj(f.Name, opening));
	}

	static AudioSource Audio() { return GameObject.Find("UI Root").GetComponent<AudioSource>(); }
	static string[] Played() { return Audio().played.Select(c => c.name).ToArray(); }
	static GameObject Target() { return GameObject.Find("Main Camera").GetComponent<cameraControl>().target; }
	/// <summary>
	/// Find skips inactive and destroyed objects, so Shown is false for those as well as for absent
	/// ones.
	/// </summary>
	static bool Shown(string path) { return GameObject.Find(path) != null; }

	void Enter(GameObject by, string at = "StartTrigger")
	{
		// Stands in for a physics contact: the named object gets OnTriggerEnter with by's
		// collider, then two frames let it react.
		GameObject.Find(at).SendMessage("OnTriggerEnter", by.GetComponent<Collider>());
		Engine.Frames(2);
	}

	[Fact]
	public void TalkOpensTheFightAndTheBossDeathTheEndingThenSkipShows()
	{
		Load();
		Assert.False(bossUI.activeSelf);
		Enter(hero, "bossBGM");
		Assert.Equal("missionBoss", Audio().clip.name);
		Enter(hero);
		Assert.True(trigger.npcBox.activeSelf && !trigger.easyTouch.activeSelf && !Shown("bossTalk/skip"));
		UILabel label = GameObject.Find("bossTalk/label").GetComponent<UILabel>();
		string first = label.text;
		Assert.Contains("[00DD77]Ada[-]", first);
		Click(GameObject.Find("bossTalk/click"));
		Assert.Equal(first, label.text);
		// Each of the 11 rounds waits for the next-line tip before clicking, which steps the talk
		// to its last line.
		for (int i = 0; i < 11; i++)
		{
			Engine.Frame();
			Until(() => Shown("bossTalk/nextTip"));
			Click(GameObject.Find("bossTalk/click"));
		}
		Assert.StartsWith("至於你的話", label.text);
		Assert.True(Shown("/UI Root/black") && Shown("npc"));
		// trigger equals null once destroyed, yet the next assert still reads its easyTouch field.
		Until(() => trigger == null);
		Assert.True(!Shown("bossTalk") && trigger.easyTouch.activeSelf && cam.gameObject.activeSelf);

		// After the talk, at 1.5 s the camera follows bossCameraT, 1 s later the opening clip
		// plays, and 16.2 s after that (18.7 s in all) the fight is on.
		Engine.Seconds(1.5f);
		Assert.Same(camT, Target());
		Assert.True(Shown("outTransition/outTransition02") && cam.door.activeSelf);
		Assert.False(hero.activeSelf || bossUI.activeSelf || Shown("/UI Root/UI"));
		Engine.Seconds(1);
		Assert.True(GameObject.Find("boss01_opening").GetComponent<Animation>().IsPlaying("boss01Opening"));
		Engine.Seconds(8.5f);
		Near(new Vector3(20.2f, 2, -23), camT.transform.localPosition);
		Engine.Seconds(7.7f);
		Assert.True(hero.activeSelf && boss.activeSelf && bossUI.activeSelf && Shown("outTransition/outTransition03"));
		Assert.True(!Shown("boss01_opening") && Target() == hero);
		Assert.Equal(6, Played().Distinct().Count(n => n.StartsWith("bossShow")));

		// Two rounds of attack click and hit bring down the boss's HP of 20; after them the boss
		// is destroyed and boss01.isEnding is set.
		for (int i = 0; i < 2; i++)
		{
			Engine.Frames(25);
			Click(GameObject.Find("/UI Root/p1Button/p1_attack"));
			Engine.Frame();
			GameObject.Find("p1/atkTri").SendMessage("OnTriggerStay", boss.GetComponent<Collider>());
			Engine.Frame();
		}
		Assert.True(boss == null && boss01.isEnding);
		Engine.Frame();
		Assert.Same(camT2, Target());
		Assert.Equal("mission3End", Audio().clip.name);
		Engine.Seconds(1.1f);
		Assert.True(ending.activeSelf && Shown("outTransition/outTransition04"));
		Assert.Equal(0.5f, ending.GetComponent<Animation>().Cast<AnimationState>().First().speed);
		Faces(camT2, ending.transform.position);
		Engine.Seconds(5);
		Assert.True(cam.bossDialogue.activeSelf);
		Until(() => Application.loadedLevelName == "ending");
		Assert.False(boss01.isEnding);

		// Loading mission_1 and then mission_3 again checks that the talk box is absent outside
		// mission_3, then takes the skip path.
		Load("mission_1");
		Assert.False(Shown("UI Root/TalkBox"));
		Load();
		Enter(hero);
		Click(GameObject.Find("bossTalk/skip"));
		Engine.Frame();
		Assert.True(Shown("npc") && !Shown("bossTalk/skip"));
		Until(() => trigger == null);
		Assert.True(!Shown("bossTalk") && cam.gameObject.activeSelf);
	}

	void Place(float z) { boss.transform.position = hero.transform.position + new Vector3(0, 0, z); }

	[Fact]
	public void OnlyTheHeroStartsTheTalkAndTheBossChargesRestsAndSlams()
	{
		Load("mission_3", true);
		Enter(boss);
		Assert.False(trigger.npcBox.activeSelf || Shown("bossTalk"));
		boss01 b = boss.GetComponent<boss01>();
		Rigidbody body = boss.GetComponent<Rigidbody>();
		Animation anim = boss.GetComponent<Animation>();
		ParticleSystem shot = b.attack_shot_1.GetComponent<ParticleSystem>();
		// With the hero far away the boss holds z 40 for 1 s; placed 20 ahead of the hero, it
		// moves toward him within 0.5 s.
		Engine.Seconds(1);
		Assert.Equal(40, boss.transform.position.z, 1);
		Place(20);
		Engine.Seconds(0.5f);
		Assert.True(boss.transform.position.z < 19.8f);

		// At 7 ahead the boss charges: the wind-up shows first and the shot starts about 1.9 s
		// later.
		Place(7);
		Until(() => b.attack_pre.activeSelf);
		float start = Time.time;
		Until(() => shot.enableEmission);
		Assert.Equal(1.9f, Time.time - start, 1);
		// Two contacts in the same charge still leave gameControl.hurt at 20.
		boss.SendMessage("OnCollisionStay", new Collision(hero));
		boss.SendMessage("OnCollisionStay", new Collision(hero));
		Assert.Equal(20f, gameControl.hurt);
		// After the contact the boss moves away from the hero along z, stops the shot and plays
		// the charge and hit sounds.
		Engine.Frame();
		Assert.True(Shown("hit(Clone)") && body.velocity.z > 0 && !shot.enableEmission);
		Assert.Equal(new[] { "boss01Attack2", "washit" }, Played());
		// Two more charges follow without the rest; then the boss rests at clip speed 0.1 for
		// about 4 s, even with the hero 20 away.
		for (int i = 0; i < 2; i++)
		{
			Engine.Seconds(i == 0 ? 0.9f : 0);
			Place(7);
			Until(() => shot.enableEmission);
			Assert.False(anim.IsPlaying("boss01Tired"));
			Until(() => body.velocity.magnitude == 0);
		}
		Until(() => anim.IsPlaying("boss01Tired"));
		Assert.Equal(0.1f, anim.Cast<AnimationState>().First().speed);
		Place(20);
		start = Time.time;
		Until(() => !anim.IsPlaying("boss01Tired"));
		Assert.Equal(4, Time.time - start, 1);

		// At 3 ahead the boss slams: its attack trigger turns on, and a hit sets hurt to 10 and
		// throws the hero back along -z at speed 30.
		Place(3);
		Collider tri = b.atkTri.GetComponent<Collider>();
		Until(() => tri.enabled);
		Assert.True(Shown("attack(Clone)"));
		tri.gameObject.SendMessage("OnTriggerEnter", hero.GetComponent<Collider>());
		Assert.Equal(10f, gameControl.hurt);
		Vector3 push = hero.GetComponent<Rigidbody>().velocity;
		Assert.True(push.z < 0 && Mathf.Round(push.magnitude) == 30);
		Assert.Equal(2f, PlayerPrefs.GetFloat("dodgeRate_son"));
		Engine.Frame();
		Assert.Contains("bossAttack", Played());
		Until(() => !tri.enabled);

		// A trigger that runs before the boss's bar is made hides the bar once it is there.
		Object.Destroy(bossUI);
		Make<StartTrigger>("late");
		Engine.Frames(2);
		GameObject bar = (GameObject)Object.Instantiate(Resources.Load("mission/boss01UI"), Vector3.zero, Quaternion.identity);
		bar.transform.parent = GameObject.Find("UI Root").transform;
		Engine.Frame();
		Assert.False(bar.activeSelf);
	}
}
