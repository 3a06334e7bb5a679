/*
 * Checks the home map's mission buttons against the stage key flags and mp, and checks the scene
 * each button loads. Home registers the home and Loading scenes; the home factory fills the test's
 * fields anew on every load. Lit summarizes every button, and Keys sets the save state before each
 * load.
 */
using UnityEngine;
using Xunit;

public class MapTests : World
{
	stageControl map;
	GameObject badge1, badge2, item3, block;

	/// <summary>
	/// Gives each mission button its component, a BoxCollider2D that stands for its clickability,
	/// and a UISprite whose color is checked.
	/// </summary>
	static UISprite Button<T>(string name, out BoxCollider2D collider) where T : MonoBehaviour, new()
	{
		GameObject go = Make<T>(name).gameObject;
		collider = go.AddComponent<BoxCollider2D>();
		return go.AddComponent<UISprite>();
	}

	static GameObject Off(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	void Home()
	{
		Engine.Scene("Loading", () => Make<Loading>("Loading"));
		Engine.Scene("home", () =>
		{
			map = Make<stageControl>("stageControl");
			map.gameMap = new GameObject("gameMap").transform;
			map.mission0 = Button<homeToTeach>("mission0", out map.m0);
			map.mission1 = Button<homeToMission1>("mission1", out map.m1);
			map.mission2 = Button<homeToMission2>("mission2", out map.m2);
			map.mission3 = Button<homeToMission3>("mission3", out map.m3);
			map.missionAR = Button<homeToMissionAR>("missionAR", out map.mAR);
			map.missionNet = Button<homeToMissionNetworking>("missionNet", out map.mNet);
			map.mission1.gameObject.AddComponent<NewToOld>().playerPrefsName = "mission1IsOld";
			map.mission1.gameObject.AddComponent<mapName>().Name = "迷走洞窟";
			map.mission1.GetComponent<mapName>().mapTitle = Make<UILabel>("title");
			badge1 = Make<NewMission>("new", map.mission1.gameObject).gameObject;
			badge1.GetComponent<NewMission>().playerPrefsName = "mission1IsOld";
			badge2 = Make<NewMission>("new", map.mission2.gameObject).gameObject;
			badge2.GetComponent<NewMission>().playerPrefsName = "mission2IsOld";
			hideItemKey items = Make<hideItemKey>("items");
			items.h1 = items.h2 = items.h4 = items.h5 = items.h6 = items.h7 = items.h8 = Off("other");
			items.h3 = item3 = Off("item3");
			items.block = block = new GameObject("block");
		});
	}

	string Lit()
	{
		string lit = "";
		foreach (UISprite s in new[] { map.mission0, map.mission1, map.mission2, map.mission3, map.missionAR, map.missionNet })
		{
			bool on = s.GetComponent<BoxCollider2D>().enabled;
			// W means clickable and white, - means disabled and gray, and ? means the collider and
			// color disagree.
			lit += on && s.color == Color.white ? "W" : !on && s.color == Color.gray ? "-" : "?";
		}
		return lit;
	}

	static void Keys(int stages, int mp)
	{
		// The first `stages` of stage1Key to stage3Key are set to 1 and the rest to 0.
		for (int i = 1; i <= 3; i++) PlayerPrefs.SetInt("stage" + i + "Key", i <= stages ? 1 : 0);
		PlayerPrefs.SetInt("mp", mp);
	}

	[Fact]
	public void TheMapOpensTheFirstMissionAndCharges20Mp()
	{
		Home();
		Keys(1, 100);
		PlayerPrefs.SetInt("WinOrLose", 1);
		PlayerPrefs.SetInt("hideItem03", 1);
		Engine.LoadLevel("home");
		Engine.Frames(2);
		// Loading home clears WinOrLose.
		Assert.False(PlayerPrefs.HasKey("WinOrLose"));
		Assert.Equal(190f, map.gameMap.localPosition.x);
		Assert.Equal("WW---W", Lit());
		// mission1's badge stays while mission2's is destroyed.
		Assert.True(badge1 != null && badge2 == null);
		// hideItem03 at 1 shows item3 and hides block.
		Assert.True(item3.activeSelf && !block.activeSelf);

		Click(map.mission1.gameObject);
		// The click takes 20 mp (100 to 80), shows the map name and loads mission_1 within 3
		// frames.
		Assert.Equal(80, PlayerPrefs.GetInt("mp"));
		Assert.Equal("迷走洞窟", GameObject.Find("title").GetComponent<UILabel>().text);
		Engine.Frames(3);
		Assert.Equal("mission_1", Application.loadedLevelName);

		Engine.LoadLevel("home");
		Engine.Frame();
		// On the next visit mission1's badge is gone; NewToOld and the badge share the
		// mission1IsOld key.
		Assert.True(badge1 == null);
	}

	[Fact]
	public void EachMissionNeedsItsKeyAndEnoughMp()
	{
		Home();
		// Each case gives the stage keys held, the mp, and the expected row. Missions open at 15,
		// 20, 25 and 30 mp with 0 to 3 keys, AR needs all three keys and 30 mp, and the network
		// mission needs one key.
		var cases = new[] { (0, 14, "------"), (0, 15, "W-----"), (1, 19, "W----W"), (1, 20, "WW---W"),
			(2, 24, "WW---W"), (2, 25, "WWW--W"), (3, 29, "WWW--W"), (3, 30, "WWWWWW") };
		// mapX is indexed by the number of stage keys.
		float[] mapX = { 90, 190, -110, -230 };
		foreach (var (stages, mp, lit) in cases)
		{
			Keys(stages, mp);
			Engine.LoadLevel("home");
			Engine.Frame();
			Assert.Equal(lit, Lit());
			Assert.Equal(mapX[stages], map.gameMap.localPosition.x);
		}

		// Each entry gives the button, its mp cost and the scene it loads. The network mission is
		// free.
		var entries = new[] { ("mission0", 15, "mission_0"), ("mission2", 25, "mission_2"), ("mission3", 30, "mission_3"),
			("missionAR", 30, "mission_AREarth"), ("missionNet", 0, "mission_Networking") };
		foreach (var (button, cost, scene) in entries)
		{
			Keys(3, 100);
			Engine.LoadLevel("home");
			Click(GameObject.Find(button));
			Engine.Frames(3);
			Assert.Equal(100 - cost, PlayerPrefs.GetInt("mp"));
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}
}
