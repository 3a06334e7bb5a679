// The start: does the engine's part and plays the game's main path with input it makes itself,
// printing the scene loaded and what the scripts put on screen and in PlayerPrefs.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Name of the last level Track printed. It starts empty, so the first Track call always prints
	/// a line, and later calls print only when the level changes.
	/// </summary>
	static string scene = "";

	public static void Main(string[] args)
	{
		// The first command-line argument becomes the name typed into the name panel. With no
		// arguments the run uses "Ada".
		string playerName = args.Length > 0 ? args[0] : "Ada";
		Engine.PrefsFile("game.prefs.json");
		// Scenes.Register hands Engine the scene builders and prefabs used below, so it comes
		// before the first LoadLevel.
		Scenes.Register();
		Engine.LoadLevel("splash");
		Track();
		// MenuStart and NameDone are set only when Scenes builds the menu, so the clicks below
		// rely on this wait having reached it.
		RunUntil("menu");

		Click(Scenes.MenuStart.gameObject);
		// The done button sits under playerNamePanel, which Scenes builds inactive, so it is
		// active in the hierarchy only if the start click opened the panel. Otherwise the name
		// steps are skipped and the run waits straight for home.
		if (Scenes.NameDone.gameObject.activeInHierarchy)
		{
			Show("no save: the name panel shows");
			// This first click is made while the input still holds the empty string Scenes gave
			// it, to print how the panel answers an empty name.
			Click(Scenes.NameDone.gameObject);
			Show("done with an empty name: tip shown " + Scenes.NameDone.tip.activeSelf + ", isSaved " + PlayerPrefs.GetInt("isSaved"));
			Scenes.NameDone.playerName.value = playerName;
			Click(Scenes.NameDone.gameObject);
			RunUntil("opening");
			Show("saved: playerName " + PlayerPrefs.GetString("playerName") + ", p1_lv " + PlayerPrefs.GetInt("p1_lv") + ", p1_hp " + PlayerPrefs.GetFloat("p1_hp")
				+ ", p1_atk " + PlayerPrefs.GetFloat("p1_atk") + ", mp " + PlayerPrefs.GetInt("mp"));
			// Skipping the opening leads on to home. When the name panel never showed, the
			// RunUntil below waits for home on its own.
			Click(Scenes.OpeningSkip.gameObject);
		}
		RunUntil("home");
		Home();
		// The tutorial runs only when the map came up and stage1Key is still 0. It ends back at
		// home with a second Home pass, which prints the map as it stands after the tutorial.
		if (Scenes.home.map.activeInHierarchy && PlayerPrefs.GetInt("stage1Key") == 0)
		{
			Click(Scenes.home.toTeach.gameObject);
			Show("entering the tutorial: mp " + PlayerPrefs.GetInt("mp"));
			RunUntil("mission_0");
			Tutorial();
			RunUntil("clearing");
			Results();
			Click(Scenes.results.next.gameObject);
			RunUntil("home");
			Home();
		}
		Application.Quit();
		Show("quit: the game is saved");
	}

	static void Show(string line) { Console.WriteLine(line); }

	/// <summary>
	/// Stands in for a touch: NGUI would send OnClick to the touched widget, and SendMessage
	/// delivers it to every component on the object.
	/// </summary>
	static void Click(GameObject widget) { widget.SendMessage("OnClick"); }

	/// <summary>
	/// Advances engine time by the given seconds, then lets Track print any scene change that
	/// happened meanwhile.
	/// </summary>
	static void Run(float seconds)
	{
		Engine.Seconds(seconds);
		Track();
	}

	static void Track()
	{
		if (Application.loadedLevelName != scene)
		{
			scene = Application.loadedLevelName;
			Show("scene " + scene);
		}
	}

	static void RunUntil(string level)
	{
		// Runs one frame at a time, at most 3000, and runs none if the level is already loaded.
		// Reaching the cap returns without any notice.
		for (int i = 0; i < 3000 && Application.loadedLevelName != level; i++)
		{
			Engine.Frame();
			Track();
		}
	}

	static void Home()
	{
		Scenes.HomeScene h = Scenes.home;
		Run(6);
		Show("mp: " + h.mp.text + ", level " + PlayerPrefs.GetInt("p1_lv") + ", exp " + PlayerPrefs.GetInt("p1_exp"));
		foreach (string label in new[] { "teachEnd", "chapter1End", "chapter2End" })
			if (GameObject.Find("firstHome/" + label) != null) Show("firstHome shows " + label);
		HomeStory story = h.story;
		if (story != null && story.gameObject.activeInHierarchy)
		{
			Show("the elder, chapter " + PlayerPrefs.GetInt("storyDialogPart") + ":");
			// page starts null so the first page always prints. first keeps the opening page so
			// that the click-while-typing test below can only report on it.
			string page = null, first = story.storyLabel.text;
			// This loop has no other exit: it ends only once story compares equal to null, which
			// is checked again after each wait and click.
			while (story != null)
			{
				if (story.storyLabel.text != page)
				{
					page = story.storyLabel.text;
					Show("  " + page);
					Click(story.gameObject);
					// The click just after a new page appears lands while its TypewriterEffect is
					// still revealing it. An unchanged text on the first page afterwards means
					// that click did nothing.
					if (story.storyLabel.text == page && page == first) Show("  (a click while the page types does nothing)");
				}
				while (story != null && story.storyLabelEffect.isActive) Run(0.1f);
				// Once the page is fully shown, this click turns it. The 0.6 s run after it gives
				// the next page time to appear.
				if (story != null) Click(story.gameObject);
				Run(0.6f);
			}
			Show("the chapter is closed: storyDialogPartClose " + PlayerPrefs.GetInt("storyDialogPartClose"));
		}
		if (h.firstHomePanel.activeInHierarchy)
		{
			// The close object carries both FirstAfter and active_On_or_off, so this one click
			// reaches both.
			Click(h.teachEndClose);
			Run(0.1f);
		}
		Show("map shown " + h.map.activeInHierarchy + ": tutorial " + Open(h.stages.mission0, h.stages.m0) + ", mission 1 " + Open(h.stages.mission1, h.stages.m1)
			+ ", mission 2 " + Open(h.stages.mission2, h.stages.m2) + ", online " + Open(h.stages.missionNet, h.stages.mNet));
	}

	static string Open(UISprite button, BoxCollider2D collider)
	{
		// A mission counts as open only when the sprite is exactly white and its collider is on. A
		// grey sprite or a disabled collider, as Clearing's next button starts out, reads closed.
		return button.color == Color.white && collider.enabled ? "open" : "closed";
	}

	static void Tutorial()
	{
		Run(0.1f);
		GameObject teach = GameObject.Find("/UI Root/TeachUI(Clone)");
		p1Control hero = GameObject.Find("p1").GetComponent<p1Control>();
		// teachLock is read as a static of p1Control, before the unlock click below.
		Show("the hero spawns under a tutorial lock: teachLock " + p1Control.teachLock + ", hp " + hero.hp + ", sp " + hero.sp);
		Click(GameObject.Find("/UI Root/TeachUI(Clone)/unlock"));
		Click(GameObject.Find("/UI Root/TeachUI(Clone)/callEnemy"));
		Run(0.1f);
		Fight();
		Run(0.5f);
		Show("the skill hint shows: " + GameObject.Find("/UI Root/TeachUI(Clone)/teach3_skill").activeSelf);
		Click(GameObject.Find("/UI Root/TeachUI(Clone)/callEnemy2"));
		Run(0.1f);
		UILabel task = GameObject.Find("/UI Root/TeachUI(Clone)/teach3_skill/task").GetComponent<UILabel>();
		// used moves only when the skill button is found, so the loop keeps waiting in half-second
		// steps until three presses have been made, however long the button stays away.
		for (int used = 0; used < 3; )
		{
			GameObject skill = GameObject.Find("/UI Root/p1Button/p1_skill_1");
			if (skill != null)
			{
				Click(skill);
				used++;
				Run(0.1f);
				Show("skill 1 used, sp " + hero.sp + ": " + task.text);
			}
			Run(0.5f);
		}
		Fight();
		Run(0.5f);
		Show("mission complete " + GameObject.Find("missionKey/missionComplete").activeSelf + ", stage1Key " + PlayerPrefs.GetInt("stage1Key") + ", level " + PlayerPrefs.GetInt("p1_lv") + ", exp " + PlayerPrefs.GetInt("p1_exp"));
	}

	// Waits for the enemy to come near, presses attack and lets each swing hit it, until it falls;
	// its strikes are dodged. Then the hero walks over the balls it drops.
	static void Fight()
	{
		GameObject enemy = GameObject.Find("ai02"), hero = GameObject.Find("p1");
		Show("an enemy appears: " + enemy.name + ", HP " + enemy.GetComponent<ai02>().HP);
		// The enemy's collider is handed to the hero's swing trigger below in place of a physics
		// contact.
		Collider body = enemy.GetComponent<Collider>();
		GameObject swing = GameObject.Find("p1/atkTri");
		// Ends when enemy compares equal to null or after 3000 passes.
		for (int i = 0; enemy != null && i < 3000; i++)
		{
			// While the enemy is farther than 3 units, only a frame passes so it can walk in, and
			// no attack is pressed.
			if (Vector3.Distance(enemy.transform.position, hero.transform.position) > 3)
			{
				Engine.Frame();
				continue;
			}
			Click(GameObject.Find("/UI Root/p1Button/p1_attack"));
			Engine.Frame();
			// A swing counts only while p1Control.atkTriON is set. The hit is delivered by sending
			// OnTriggerStay with the enemy's collider to p1/atkTri.
			if (p1Control.atkTriON)
			{
				swing.SendMessage("OnTriggerStay", body);
				Show("  hit: HP " + enemy.GetComponent<ai02>().HP + ", combo " + combo.Combo);
			}
			Run(0.3f);
		}
		Show("the enemy falls: key " + gameControl.key + ", enemy strikes dodged " + PlayerPrefs.GetFloat("dodgeRate"));
		foreach (string ball in new[] { "hpBall(Clone)", "spBall(Clone)" })
			for (GameObject b = GameObject.Find(ball); b != null; b = GameObject.Find(ball))
			{
				// Each found ball is touched through a Collision made here. Find runs again after
				// the frame, so this inner loop ends only once no object of that name is left.
				hero.SendMessage("OnCollisionEnter", new Collision(b));
				Engine.Frame();
			}
		Show("balls picked up: hp " + PlayerPrefs.GetInt("gethpBall") + ", sp " + PlayerPrefs.GetInt("getspBall"));
	}

	static void Results()
	{
		clearing r = Scenes.results.results;
		foreach (UILabel line in new[] { r.kill, r.hit, r.dodge, r.hpBall, r.spBall, r.time })
		{
			while (!line.gameObject.activeSelf) Engine.Frame();
			Show("  " + line.name + ": " + line.text);
		}
		while (!r.defineCollider.enabled) Engine.Frame();
		foreach (GameObject grade in new[] { r.Evaluation_S, r.Evaluation_A, r.Evaluation_B, r.Evaluation_C, r.Evaluation_F })
			if (grade.activeSelf) Show("  grade " + grade.name + ", exp " + PlayerPrefs.GetInt("p1_exp"));
	}
}
