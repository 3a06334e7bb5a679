/*
 * Builds bare scenes from only the scripts that move between them and walks the screen flow:
 * splash to menu, home, role info, the first chapter's missions, the results and back to menu,
 * then each exit's own choice of next scene. Arrive waits the 1.1 seconds and two frames a change
 * takes before checking the loaded level; Enter feeds a trigger a new collider on an object with
 * the given tag.
 */
using UnityEngine;
using Xunit;

public class ScreensTests : World
{
	static void Mission()
	{
		// A mission scene with the exit trigger, a back button and both outTransition panels,
		// hidden so the test can see the exit turn them on.
		GameObject root = new GameObject("UI Root");
		outTransition o = Make<outTransition>("outTransition", root);
		o.outTransition01 = Make<UISprite>("out01", root).gameObject;
		o.outTransitionV01 = Make<UISprite>("outV01", root).gameObject;
		o.outTransition01.SetActive(false);
		o.outTransitionV01.SetActive(false);
		Make<missionLoad>("exit");
		Make<Back>("back");
	}

	static void Arrive(string scene)
	{
		Engine.Seconds(1.1f);
		Engine.Frames(2);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	static void Go(string widget, string scene)
	{
		Click(GameObject.Find(widget));
		Arrive(scene);
	}

	static void Enter(string trigger, string tag)
	{
		GameObject who = new GameObject("p1") { tag = tag };
		GameObject.Find(trigger).SendMessage("OnTriggerEnter", who.AddComponent<SphereCollider>());
	}

	[Fact]
	public void TheScreensLeadFromTheSplashToAMissionAndBack()
	{
		Engine.Scene("Loading", () => Make<Loading>("Loading"));
		Engine.Scene("splash", () =>
		{
			splash s = Make<splash>("splash");
			s.LoadTime = 2;
			s.loadStart = Make<Loading>("loadStart").gameObject;
			s.loadStart.SetActive(false);
		});
		Engine.Scene("menu", () => Make<start>("start"));
		Engine.Scene("home", () => { Make<gotoRoleInfo>("roleInfo"); Make<goto_mission1>("portal"); Make<Back>("back"); });
		Engine.Scene("roleInfo", () => Make<infoBacktoHome>("toHome"));
		Engine.Scene("mission_1", Mission);
		Engine.Scene("mission_1_2", Mission);
		Engine.Scene("mission_1_4", Mission);
		Engine.Scene("clearing", () => Make<backtohome>("toHome"));
		Engine.LoadLevel("splash");
		// With LoadTime 2, nothing has changed at 1.9 s; by 2.1 s the menu is up.
		Engine.Seconds(1.9f);
		Assert.Equal("", PlayerPrefs.GetString("Scenes"));
		Engine.Seconds(0.2f);
		Assert.Equal("menu", Application.loadedLevelName);

		Go("start", "home");
		Go("roleInfo", "roleInfo");
		Go("toHome", "home");
		// The portal takes an untagged object; the mission exits below need Player.
		Enter("portal", "Untagged");
		Arrive("mission_1");
		Enter("exit", "Player");
		// Leaving mission_1 by its exit sets teachLock and shows both out panels the next frame.
		Assert.True(p1Control.teachLock);
		Engine.Frame();
		Assert.True(GameObject.Find("UI Root/out01").activeSelf && GameObject.Find("UI Root/outV01").activeSelf);
		Arrive("mission_1_2");
		Enter("exit", "Player");
		Arrive("mission_1_4");
		Go("back", "clearing");
		Go("toHome", "home");
		Go("back", "menu");
	}

	[Fact]
	public void EachExitChoosesItsNextScene()
	{
		Engine.Scene("Loading", () => Make<Loading>("Loading"));
		foreach (string s in new[] { "mission_AREarth", "mission_NetworkingGame", "opening", "ending", "roleInfo" })
			Engine.Scene(s, () => { Make<Back>("back"); Make<levelload>("next"); });
		// Each case is a scene, the button pressed in it and the scene expected after.
		string[] cases = { "mission_AREarth back home", "mission_NetworkingGame back mission_Networking",
			"opening next home", "ending next menu", "roleInfo next roleInfo" };
		foreach (string c in cases)
		{
			string[] w = c.Split(' ');
			Engine.LoadLevel(w[0]);
			Go(w[1], w[2]);
		}

		Engine.Scene("mission_2", Mission);
		Engine.Scene("mission_2_2", Mission);
		Engine.LoadLevel("mission_2");
		Engine.Frame();
		// An Enemy at the exit changes nothing; a Player leaves mission_2 for 2_2 and then 2_3,
		// and teachLock stays unset.
		Enter("exit", "Enemy");
		Arrive("mission_2");
		Assert.False(p1Control.teachLock);
		Enter("exit", "Player");
		Arrive("mission_2_2");
		Enter("exit", "Player");
		Arrive("mission_2_3");
	}
}
