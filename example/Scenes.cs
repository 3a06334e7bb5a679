// The engine's part that Unity's scene and prefab files would hold: the objects of each scene of
// the main path and the prefab assets the scripts load, with the names, paths, components and
// Inspector values that the scripts use. Art is the stand-in's blank placeholder.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Parenting happens before SetActive, so an object made with active false under an active
	/// parent still starts hidden. Passing no parent leaves it at the top of the scene.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes a new object of the given name and returns the component added to it, so the object is
	/// reached through its gameObject.
	/// </summary>
	public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Arguments come in name, length pairs: Clips(e, "a102Walk", Loop, "a102Attack", 0.6f) adds a
	/// walk clip of infinite length and an attack clip of 0.6 s. Convert.ToSingle accepts the ints
	/// and floats mixed in the Hero lists, and an odd count fails at the missing length.
	/// </summary>
	static Animation Clips(GameObject go, params object[] nameAndLength)
	{
		Animation a = go.AddComponent<Animation>();
		for (int i = 0; i < nameAndLength.Length; i += 2) a.AddClip((string)nameAndLength[i], Convert.ToSingle(nameAndLength[i + 1]));
		return a;
	}

	/// <summary>
	/// The tween object is a child of parent and points at target, which may be null. With a null
	/// target, UIPlayTween's Play only records the direction.
	/// </summary>
	static UIPlayTween Tween(string name, GameObject parent, GameObject target)
	{
		UIPlayTween t = Add<UIPlayTween>(name, parent);
		t.tweenTarget = target;
		return t;
	}

	/// <summary>
	/// Length given to clips that loop, so they never count as finished.
	/// </summary>
	const float Loop = float.PositiveInfinity;

	/// <summary>Registers the prefab assets, then the scenes of the main path.</summary>
	public static void Register()
	{
		// Prefabs are registered first: the mission scenes load enemy/ai02 and other assets by
		// name while they are being built.
		Prefabs();
		Engine.Scene("splash", Splash);
		Engine.Scene("menu", Menu);
		Engine.Scene("Loading", () => Add<Loading>("Loading"));
		Engine.Scene("opening", Opening);
		Engine.Scene("home", Home);
		Engine.Scene("mission_0", () => Mission(null));
		Engine.Scene("clearing", Clearing);
	}

	/// <summary>The "UI Root" of a menu-like scene: music and sound.</summary>
	static GameObject MusicRoot()
	{
		// Menu, opening, home and clearing each get their own root named "UI Root", holding the
		// music components.
		GameObject root = Obj("UI Root");
		root.AddComponent<AudioSource>();
		root.AddComponent<musicControl>();
		return root;
	}

	/// <summary>Loaded once a launch: the logo, then the menu; systemTime stays from here on.</summary>
	static void Splash()
	{
		// LoadTime 2 and an inactive loadStart object that holds a Loading component are what
		// splash is given to work with.
		splash logo = Add<splash>("splash");
		logo.LoadTime = 2;
		logo.loadStart = Obj("loadStart", null, false);
		logo.loadStart.AddComponent<Loading>();
		Obj("systemTime").AddComponent<systemTime>();
	}

	/// <summary>
	/// These static fields are filled when the menu is built and point at the objects of its latest
	/// load; Program reads them only after waiting for that scene.
	/// </summary>
	public static menuStart MenuStart;
	public static menuPlayerNameDone NameDone;

	static void Menu()
	{
		GameObject root = MusicRoot();
		GameObject outAni = Obj("outAni", root, false);
		// The panel and outAni start hidden. Everything placed under the panel, including the done
		// button and the name input, stays inactive in the hierarchy until the panel itself is
		// switched on.
		GameObject panel = Obj("playerNamePanel", root, false);
		MenuStart = Add<menuStart>("start", root);
		MenuStart.playerNamePanel = panel;
		MenuStart.outAni = outAni;
		MenuStart.time = 1;
		NameDone = Add<menuPlayerNameDone>("done", panel);
		NameDone.playerName = Add<UIInput>("playerName", panel);
		NameDone.tip = Obj("tip", panel, false);
		NameDone.cNG = Add<creatNewGame>("creatNewGame", root);
		NameDone.outAni = outAni;
		NameDone.time = 1;
	}

	/// <summary>
	/// Set on each load of the opening; Program clicks it to leave that scene.
	/// </summary>
	public static levelload OpeningSkip;

	static void Opening()
	{
		OpeningSkip = Add<levelload>("skip", MusicRoot());
		OpeningSkip.time = 0.5f;
	}

	/// <summary>
	/// Holds the home objects Program inspects after each load, so it never has to search for them
	/// by name.
	/// </summary>
	public class HomeScene
	{
		public GameObject root, map, firstHomePanel, teachEndClose;
		public HomeStory story;
		public stageControl stages;
		public homeToTeach toTeach;
		public homeToMission1 toMission1;
		public UILabel mp;
	}

	public static HomeScene home;

	/// <summary>
	/// The home builder replaces the whole HomeScene record, so references from an earlier visit
	/// are not reused.
	/// </summary>
	static void Home()
	{
		HomeScene h = home = new HomeScene();
		GameObject root = h.root = MusicRoot();
		gameControl gc = root.AddComponent<gameControl>();
		gc.skillPoint_label = Add<UILabel>("skillPoint", root);
		gc.Skill_1_lv_label = Add<UILabel>("skill1Lv", root);
		gc.Skill_2_lv_label = Add<UILabel>("skill2Lv", root);
		gc.Skill_3_lv_label = Add<UILabel>("skill3Lv", root);
		gc.lv_label = Add<UILabel>("lv", root);
		gc.exp_Slider = Add<UISlider>("exp", root);
		gc.exp_label = Add<UILabel>("expLabel", root);
		gc.lvupTip = Obj("lvupTip", root, false);

		GameObject top = Obj("uiTop", root, false);
		displayMP mp = Add<displayMP>("mp", top);
		mp.displayMpPercent = mp.gameObject.AddComponent<UISlider>();
		// The mp object carries both a slider and a label; h.mp is the label, and Program prints
		// its text.
		h.mp = mp.displayMp = mp.gameObject.AddComponent<UILabel>();

		// The elder and his dialog.
		GameObject npc = Obj("storyNPC", root, false);
		Clips(npc, "elderIdle", Loop, "elderSpeak", Loop);
		GameObject dialog = Obj("storyDialog", root, false);
		GameObject box = Obj("storyBox", dialog);
		h.story = Add<HomeStory>("storyBox/click", box);
		h.story.storyBox = dialog;
		h.story.storyLabel = Add<UILabel>("storyLabel", box);
		// The TypewriterEffect is added to the label's own object because it finds its text with
		// GetComponent<UILabel>() on that object.
		h.story.storyLabelEffect = h.story.storyLabel.gameObject.AddComponent<TypewriterEffect>();
		h.story.nextTip = Obj("nextTip", box, false);
		// The curtain starts inactive, and playing this tween forward switches it on. The two NPC
		// tweens below have no target, so playing them changes no object.
		h.story.blackCurtain = Tween("blackCurtain", root, Obj("curtain", root, false));
		h.story.storyNPCAni = npc.GetComponent<Animation>();
		h.story.storyNPC = Tween("npcTween", root, null);
		h.story.storyNPC2 = Tween("npcTween2", root, null);

		// The mission map: a button per mission, grey and closed until its key and mp allow it.
		GameObject map = h.map = Obj("map", root, false);
		// Each Button leaves its sprite with UIWidget's white colour and its collider as freshly
		// added. Any mission that Program's Open later reports as closed was changed after this
		// point.
		h.stages = map.AddComponent<stageControl>();
		h.stages.gameMap = Obj("gameMap", map).transform;
		h.stages.mission0 = Button(map, "mission0", out h.stages.m0);
		h.stages.mission1 = Button(map, "mission1", out h.stages.m1);
		h.stages.mission2 = Button(map, "mission2", out h.stages.m2);
		h.stages.mission3 = Button(map, "mission3", out h.stages.m3);
		h.stages.missionAR = Button(map, "missionAR", out h.stages.mAR);
		h.stages.missionNet = Button(map, "missionNet", out h.stages.mNet);
		// homeToTeach sits on the mission0 button's own object, which is the object Program clicks
		// to enter the tutorial.
		h.toTeach = h.stages.mission0.gameObject.AddComponent<homeToTeach>();
		h.toTeach.time = 1;
		h.toMission1 = h.stages.mission1.gameObject.AddComponent<homeToMission1>();
		h.toMission1.time = 1;

		// The chapter-end labels, one of which firstHome shows on the way home.
		GameObject panel = h.firstHomePanel = Obj("firstHome", root);
		// Both particle objects sit at the top of the scene, inactive, and are shared by firstHome
		// and FirstAfter.
		GameObject camParticle1 = Obj("camParticle1", null, false), camParticle2 = Obj("camParticle2", null, false);
		firstHome fh = panel.AddComponent<firstHome>();
		fh.map = map;
		fh.camParticle1 = camParticle1;
		fh.camParticle2 = camParticle2;
		fh.storyLabel_teachEnd = Obj("teachEnd", panel, false);
		fh.storyLabel_1End = Obj("chapter1End", panel, false);
		fh.storyLabel_2End = Obj("chapter2End", panel, false);
		h.teachEndClose = Obj("close", panel);
		FirstAfter after = h.teachEndClose.AddComponent<FirstAfter>();
		after.camParticle1 = camParticle1;
		after.camParticle2 = camParticle2;
		// The same close object receives the click for FirstAfter and for this component, which is
		// given the map to show and the panel to hide.
		active_On_or_off close = h.teachEndClose.AddComponent<active_On_or_off>();
		close.ActiveTrueTarget = map;
		close.ActiveFalseTarget = panel;

		UITween ui = Add<UITween>("uiTween", root);
		ui.uiTop = top;
		ui.uiBottom = Obj("uiBottom", root, false);
		ui.uiButton1 = Obj("uiButton1", root, false);
		ui.uiButton2 = Obj("uiButton2", root, false);
		ui.uiButton3 = Obj("uiButton3", root, false);
		ui.uiButton4 = Obj("uiButton4", root, false);
		ui.buttonBlock = Obj("buttonBlock", root);
		ui.storyDialog = dialog;
		ui.storyNPC = npc;
		ui.t1 = 1;
		ui.t2 = 2;
	}

	/// <summary>
	/// Returns the sprite and hands back the collider added to the same object through the out
	/// parameter.
	/// </summary>
	static UISprite Button(GameObject parent, string name, out BoxCollider2D collider)
	{
		UISprite sprite = Add<UISprite>(name, parent);
		collider = sprite.gameObject.AddComponent<BoxCollider2D>();
		return sprite;
	}

	public class ClearingScene
	{
		public clearing results;
		public backtohome next;
	}

	/// <summary>
	/// Filled on each load of clearing; Program reads the result labels and the next button through
	/// it.
	/// </summary>
	public static ClearingScene results;

	static void Clearing()
	{
		ClearingScene c = results = new ClearingScene();
		GameObject root = MusicRoot();
		clearing r = c.results = root.AddComponent<clearing>();
		// The six result labels and all stars and grades start hidden, so Program waits for each
		// one to be switched on before reading it.
		r.kill = Add<UILabel>("kill", root, false);
		r.hit = Add<UILabel>("hit", root, false);
		r.dodge = Add<UILabel>("dodge", root, false);
		r.hpBall = Add<UILabel>("hpBall", root, false);
		r.spBall = Add<UILabel>("spBall", root, false);
		r.time = Add<UILabel>("time", root, false);
		r.star1 = Obj("star1", root, false);
		r.star2 = Obj("star2", root, false);
		r.star3 = Obj("star3", root, false);
		r.star4 = Obj("star4", root, false);
		r.star5 = Obj("star5", root, false);
		r.star6 = Obj("star6", root, false);
		r.Evaluation_S = Obj("S", root, false);
		r.Evaluation_A = Obj("A", root, false);
		r.Evaluation_B = Obj("B", root, false);
		r.Evaluation_C = Obj("C", root, false);
		r.Evaluation_F = Obj("F", root, false);
		r.defineSprite = Button(root, "next", out r.defineCollider);
		// The next button starts grey with its collider off, so Program waits for
		// defineCollider.enabled before reading the grade.
		r.defineSprite.color = Color.gray;
		r.defineCollider.enabled = false;
		c.next = r.defineSprite.gameObject.AddComponent<backtohome>();
		c.next.time = 0.5f;
	}

	public class MissionScene
	{
		public missionKey key;
		public callenemy caller;
		public cameraControl camera;
	}

	public static MissionScene mission;

	/// <summary>A mission scene: callBase spawns the hero and the UI; extra adds the scene's own objects.</summary>
	public static void Mission(Action extra)
	{
		// The mission builder replaces the static record, and every object it makes sits at the
		// top of the scene.
		MissionScene m = mission = new MissionScene();
		Obj("callBase").AddComponent<callBase>();
		GameObject cam = Obj("Main Camera");
		// The tag lets Camera.main find this camera.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		m.camera = cam.AddComponent<cameraControl>();
		Obj("Directional light").AddComponent<Light>().intensity = 0.8f;
		Obj("EasyTouch");
		GameObject stageEvent = Obj("stageEvent");
		Obj("Door_lock", stageEvent);
		m.key = Add<missionKey>("missionKey");
		m.key.missionComplete = Obj("missionComplete", m.key.gameObject, false);
		m.key.missionFailed = Obj("missionFailed", m.key.gameObject, false);
		m.key.outRoom = Obj("outRoom", m.key.gameObject, false);
		// The enemy caller is added only when the loading level is mission_0. This relies on
		// loadedLevelName already naming the new level while its builder runs. The ai02 prefab is
		// fetched through Resources.Load, which is why Prefabs are registered first.
		if (Application.loadedLevelName == "mission_0")
		{
			m.caller = Add<callenemy>("callenemy", stageEvent);
			m.caller.enemy = (GameObject)Resources.Load("enemy/ai02");
		}
		// extra runs last, so a mission's own objects can find everything built above.
		if (extra != null) extra();
	}

	static void Prefabs()
	{
		Engine.Prefab("mission/p1", Hero);
		Engine.Prefab("mission/UI Root", MissionUI);
		Engine.Prefab("mission/p1Button", () =>
		{
			GameObject b = Obj("p1Button");
			b.AddComponent<p1ButtonName>();
			// The child names match the paths Program finds, such as "/UI
			// Root/p1Button/p1_attack".
			Add<p1AttackButton>("p1_attack", b);
			Add<p1Skill1Button>("p1_skill_1", b);
			Add<p1Skill2Button>("p1_skill_2", b);
			Add<p1skill3Button>("p1_skill_3", b);
			return b;
		});
		Engine.Prefab("mission/TeachUI", () =>
		{
			GameObject t = Obj("TeachUI");
			Add<UISprite>("teach2_attack", t);
			GameObject teach3 = Add<UISprite>("teach3_skill", t).gameObject;
			// The task label with teach3Task lies at teach3_skill/task, the path Program reads
			// during the skill steps.
			Add<UILabel>("task", teach3).gameObject.AddComponent<teach3Task>();
			Add<callenemyTri>("callEnemy", t);
			Add<callenemyTri2>("callEnemy2", t);
			Add<teachLock>("unlock", t);
			return t;
		});
		Engine.Prefab("mission/boss01UI", () =>
		{
			GameObject b = Obj("boss01UI");
			Add<UISlider>("boss01HP", b);
			return b;
		});
		Engine.Prefab("enemy/enemyHpPanel", () =>
		{
			GameObject p = Obj("enemyHpPanel");
			p.AddComponent<UISlider>();
			p.AddComponent<uiFixed>();
			return p;
		});
		Engine.Prefab("enemy/dialogue", () =>
		{
			GameObject d = Obj("dialogue");
			d.AddComponent<UISprite>();
			d.AddComponent<uiFixed>();
			Add<UILabel>("label", d);
			return d;
		});
		Engine.Prefab("enemy/ai02", () =>
		{
			GameObject e = Obj("ai02");
			e.tag = "enemy";
			e.AddComponent<Rigidbody>();
			e.AddComponent<SphereCollider>();
			Clips(e, "a102Walk", Loop, "a102Attack", 0.6f);
			ai02 ai = e.AddComponent<ai02>();
			// Program prints this starting HP of 30 when the enemy appears and after each hit.
			ai.HP = 30;
			e.AddComponent<dialogueEnemy>();
			// The enemy's own attack trigger starts disabled, and leader points back at the
			// enemy's transform.
			Collider tri = Add<SphereCollider>("atkTri", e);
			tri.enabled = false;
			tri.gameObject.AddComponent<ai02atkTri>().leader = e.transform;
			ai.atkTri = tri.gameObject;
			return e;
		});
	}

	static GameObject Hero()
	{
		// The name p1 and the child atkTri give the paths "p1" and "p1/atkTri" that Program uses
		// in Tutorial and Fight.
		GameObject p = Obj("p1");
		p.tag = "Player";
		p.AddComponent<Rigidbody>();
		p.AddComponent<SphereCollider>();
		Clips(p, "p1Idle", Loop, "p1Move", Loop, "p1Atk00", 0.4f, "p1Atk01", 0.4f, "p1Atk02", 0.4f, "p1Atk03", 0.6f,
			"p1Skill2", 1, "p1Skill3", 2, "p1Evo", 2.5f);
		p.AddComponent<p1Control>();
		Obj("v1", p).AddComponent<SkinnedMeshRenderer>();
		GameObject v2 = Obj("v2", p);
		Clips(v2, "p1v2Idle", Loop, "p1v2Move", Loop, "p1v2Atk00", 0.4f, "p1v2Atk01", 0.4f, "p1v2Atk02", 0.4f, "p1v2Atk03", 0.6f);
		v2.AddComponent<p1v2Fix>();
		// The second body's renderer starts disabled, so only the v1 renderer is on at spawn.
		Add<SkinnedMeshRenderer>("v2", v2).enabled = false;
		Particle("superPower", v2, false);
		Obj("Shadow", p);
		GameObject particles = Obj("Particle", p);
		Obj("levelup", particles);
		Particle("par_p1_skill_1", particles, false);
		Particle("par_p1_skill_2_2", Particle("par_p1_skill_2", particles, false), false);
		GameObject power = Particle("evolutionPower", particles, false);
		Particle("evolutionPower2", power, false);
		Particle("evolutionPower3", power, false);
		Particle("par_absorbSoul2", Particle("par_absorbSoul", particles, false), false);
		Add<SphereCollider>("atkTri", p).gameObject.AddComponent<p1AttackTri>();
		Add<SphereCollider>("skill3Tri", p).gameObject.AddComponent<p1Skill3Tri>();
		Add<SphereCollider>("evolutionBoomTri", p).gameObject.AddComponent<p1EvolutionBoomTri>();
		return p;
	}

	/// <summary>
	/// Returns the object, so one call can serve as the parent of another. For example,
	/// par_p1_skill_2_2 is made under par_p1_skill_2, and both start with emission off.
	/// </summary>
	static GameObject Particle(string name, GameObject parent, bool emitting)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<ParticleSystem>().enableEmission = emitting;
		return go;
	}

	/// <summary>
	/// The mission root is also named "UI Root", which is the root of the "/UI Root/..." paths
	/// Program finds in a mission.
	/// </summary>
	static GameObject MissionUI()
	{
		GameObject root = Obj("UI Root");
		root.AddComponent<AudioSource>();
		gameControl gc = root.AddComponent<gameControl>();
		root.AddComponent<musicControl>();
		gc.lv_label = Add<UILabel>("lv", root);
		gc.exp_Slider = Add<UISlider>("exp", root);
		gc.exp_label = Add<UILabel>("expLabel", root);
		gc.lvupTip = Obj("lvupTip", root, false);
		GameObject ui = Obj("UI", root);
		UISlider hp = Add<UISlider>("hp_slider", Obj("hp", ui));
		Add<UILabel>("hp_Label", hp.gameObject);
		Add<UISlider>("sp_slider", Obj("sp", ui));
		GameObject voice = Obj("UIVoice", ui);
		Add<voiceEvolution>("evolution", voice);
		Obj("evolution_off", voice);
		Obj("hpLight", ui);
		buffTips buff = Add<buffTips>("buffTips", ui);
		// The buff object and the five outTransition objects start inactive under their owners.
		buff.buff = Obj("buff", buff.gameObject, false);
		outTransition o = Add<outTransition>("outTransition", root);
		o.outTransition01 = Obj("outTransition01", o.gameObject, false);
		o.outTransitionV01 = Obj("outTransitionV01", o.gameObject, false);
		o.outTransition02 = Obj("outTransition02", o.gameObject, false);
		o.outTransition03 = Obj("outTransition03", o.gameObject, false);
		o.outTransition04 = Obj("outTransition04", o.gameObject, false);
		combo c = Add<combo>("combo", root);
		c.comboSprite = Add<UISprite>("comboSprite", c.gameObject);
		c.Digital = Add<UILabel>("Digital", c.gameObject);
		// This tween has no target, so playing it changes no object.
		c.digitalTween = Tween("digitalTween", c.gameObject, null);
		return root;
	}
}
