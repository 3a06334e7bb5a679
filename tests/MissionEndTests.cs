/*
 * Drives whole mission scenes frame by frame to check how a run ends: keys opening the door and
 * completing the mission, the level-up that follows, death, the exp table and the combo counter.
 * The constructor registers the scenes and writes a fresh first-player save through
 * creatNewGame.p1Set, so every test starts from the same stats. Load builds a mission scene with
 * Scenes.Mission and steps one frame so the scene's scripts have started. Tests then change static
 * game state such as gameControl.key, gameControl.expTemp, gameControl.hurt or combo.Combo, and
 * count frames to the exact one where the scene reacts.
 */
using UnityEngine;
using Xunit;

// missionKey, gameControl, outTransition, combo in a mission scene that callBase fills.
public class MissionEndTests : World
{
	public MissionEndTests()
	{
		Scenes.Register();
		new GameObject("save").AddComponent<creatNewGame>().p1Set();
	}

	static void Load(string scene)
	{
		// Each call registers the builder again, so a later Load of the same name rebuilds the
		// scene from nothing; the extra frame lets its scripts start before the test reads them.
		Engine.Scene(scene, () => Scenes.Mission(null));
		Engine.LoadLevel(scene);
		Engine.Frame();
	}

	static GameObject Find(string path) { return GameObject.Find(path); }

	static bool Played(string clip)
	{
		// True if this clip is anywhere in the source's played list, whether or not it is still
		// playing.
		return Find("UI Root").GetComponent<AudioSource>().played.Exists(c => c.name == clip);
	}

	// Gives keys one at a time, as enemies falling do, and checks the door and the end on the way.
	static void Keys(int needKey, bool door)
	{
		// The door lock is asserted present before every key the loop gives, so with door true it
		// can only open on the loop's last key. Keys(5, true): key goes 2, 3, 4, 5, 6, the door is
		// open after the fifth, and the seventh key overall completes the mission.
		GameObject lockObj = Find("/stageEvent/Door_lock"), complete = Find("missionKey").GetComponent<missionKey>().missionComplete;
		for (int k = 1; k <= needKey; k++)
		{
			Assert.True(lockObj.activeSelf);
			gameControl.key++;
			Engine.Frame();
			Assert.False(complete.activeSelf);
		}
		// door false is a stage whose lock stays up even with all keys given, as mission_2_3 does.
		Assert.Equal(door, !lockObj.activeSelf);
		// The scene starts the key count at 1, so needKey increments leave it at needKey + 1.
		Assert.Equal(needKey + 1, gameControl.key);
		// One key more than the loop gave completes the mission on the next frame.
		gameControl.key++;
		Engine.Frame();
		Assert.True(complete.activeSelf);
	}

	[Fact]
	public void MissionOneOpensTheDoorCompletesLevelsUpAndLoadsTheResults()
	{
		PlayerPrefs.SetInt("storyDialogPart", 1);
		Load("mission_1");
		Keys(5, true);
		Assert.True(Played("openDoor"));
		// Two exp on the new save's level 1 meets the first need, 2, of the table in
		// EachLevelNeedsItsExpAndNineIsTheCap.
		gameControl.expTemp += 2;
		Engine.Frames(4);
		Assert.Equal(1, PlayerPrefs.GetInt("WinOrLose"));
		Assert.Equal("missionVectory", Find("UI Root").GetComponent<AudioSource>().clip.name);
		// mission_1 is not a chapter's last stage, so no chapter key is given and the story part
		// stays 1.
		Assert.Equal(0, PlayerPrefs.GetInt("stage2Key"));
		Assert.Equal(1, PlayerPrefs.GetInt("storyDialogPart"));

		// One level up: level 1 to 2, exp back to 0, two skill points, every stat stepped, and the
		// hero's live hp raised to the new 190 as well.
		Assert.Equal(2, PlayerPrefs.GetInt("p1_lv"));
		Assert.Equal(0, PlayerPrefs.GetInt("p1_exp"));
		Assert.Equal(2, PlayerPrefs.GetInt("p1_s_point"));
		Assert.Equal(190f, PlayerPrefs.GetFloat("p1_hp"));
		Assert.Equal(14f, PlayerPrefs.GetFloat("p1_atk"));
		Assert.Equal(5.1f, PlayerPrefs.GetFloat("p1_spd"), 4);
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("p1_hp_spd"), 4);
		Assert.Equal(1.4f, PlayerPrefs.GetFloat("p1_sp_spd"), 4);
		Assert.Equal(190f, Find("p1").GetComponent<p1Control>().hp);
		Assert.True(Played("levelup"));
		Assert.True(Find("p1/Particle/levelup").activeSelf);
		Assert.True(Find("UI Root/lvupTip").activeSelf);
		// The label shows level 2's need, 10, from the same table.
		Assert.Equal("Exp 0 / 10", Find("UI Root/expLabel").GetComponent<UILabel>().text);

		// The level-up particle and tip last exactly 171 more frames and are destroyed, not
		// hidden, on the one after, so Find returns null.
		Engine.Frames(171);
		Assert.NotNull(Find("UI Root/lvupTip"));
		Engine.Frame();
		Assert.Null(Find("p1/Particle/levelup"));
		Assert.Null(Find("UI Root/lvupTip"));
		// outRoom appears 53 frames after the effects go; 50 frames later the level changes, one
		// frame to Loading and one more to clearing.
		Engine.Frames(52);
		Assert.Null(Find("missionKey/outRoom"));
		Engine.Frame();
		Assert.NotNull(Find("missionKey/outRoom"));
		Engine.Frames(49);
		Assert.Equal("mission_1", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("clearing", Application.loadedLevelName);
	}

	[Fact]
	public void TheLastStageOfAChapterGivesItsKeysOnlyInThatChapter()
	{
		PlayerPrefs.SetInt("storyDialogPart", 1);
		// mission_1_4 ends chapter 1: while storyDialogPart is 1 and the close flag is 0, it gives
		// stage2Key and moves the story to part 2.
		Load("mission_1_4");
		Keys(4, true);
		Assert.Equal(1, PlayerPrefs.GetInt("stage2Key"));
		Assert.Equal(2, PlayerPrefs.GetInt("storyDialogPart"));
		Assert.Equal(0, PlayerPrefs.GetInt("storyDialogPartClose"));

		// With the close flag set, replaying the same stage leaves the story part at 2 and the
		// flag as it is.
		PlayerPrefs.SetInt("storyDialogPartClose", 1);
		Load("mission_1_4");
		Keys(4, true);
		Assert.Equal(2, PlayerPrefs.GetInt("storyDialogPart"));
		Assert.Equal(1, PlayerPrefs.GetInt("storyDialogPartClose"));

		// mission_2_3 ends chapter 2 with ten keys and no door; moving the story to part 3 resets
		// the close flag to 0.
		Load("mission_2_3");
		Keys(10, false);
		Assert.Equal(1, PlayerPrefs.GetInt("stage3Key"));
		Assert.Equal(3, PlayerPrefs.GetInt("storyDialogPart"));
		Assert.Equal(0, PlayerPrefs.GetInt("storyDialogPartClose"));
	}

	[Fact]
	public void DeathFailsTheMissionAndTheDuelGoesBackToItsLobby()
	{
		// Each pair is a scene and where its death leads: the solo mission to the results, the
		// online duel back to its lobby.
		foreach (string[] s in new[] { new[] { "mission_1", "clearing" }, new[] { "mission_NetworkingGame", "mission_Networking" } })
		{
			PlayerPrefs.SetInt("WinOrLose", 0);
			Load(s[0]);
			// 500 damage is more than the new save's hp, so the hero dies in one frame and hp is
			// left at 0, not below.
			gameControl.hurt = 500;
			Engine.Frame();
			Assert.True(missionKey.playerDead);
			Assert.Equal(0f, Find("p1").GetComponent<p1Control>().hp);
			Engine.Frames(5);
			Assert.True(Find("missionKey/missionFailed").activeSelf);
			Assert.False(Find("missionKey").GetComponent<missionKey>().missionComplete.activeSelf);
			Assert.Equal("missionFailed", Find("UI Root").GetComponent<AudioSource>().clip.name);
			// The failure screen holds for 275 more frames before Loading, then one frame to the
			// target scene.
			Engine.Frames(275);
			Assert.Equal("Loading", Application.loadedLevelName);
			Engine.Frame();
			Assert.Equal(s[1], Application.loadedLevelName);
			// WinOrLose was set just above, so it still exists after the solo run for the results
			// scene; the duel's path deletes the key.
			Assert.Equal(s[0] == "mission_1", PlayerPrefs.HasKey("WinOrLose"));
		}
	}

	[Fact]
	public void EachLevelNeedsItsExpAndNineIsTheCap()
	{
		Load("mission_1");
		UILabel exp = Find("UI Root/expLabel").GetComponent<UILabel>();
		// need[lv - 1] is the exp level lv needs to reach lv + 1; level 9 is the cap, so there are
		// eight entries.
		int[] need = { 2, 10, 25, 38, 52, 66, 81, 110 };
		for (int lv = 1; lv <= 8; lv++)
		{
			// Starting two short, one exp leaves the player one short, shown as need - 1 / need,
			// and the second reaches it and resets exp to 0. For level 3: exp 23, then Exp 24 /
			// 25, then level 4 with exp 0.
			PlayerPrefs.SetInt("p1_exp", need[lv - 1] - 2);
			gameControl.expTemp = 1;
			Engine.Frame();
			Assert.Equal(lv, PlayerPrefs.GetInt("p1_lv"));
			Assert.Equal("Exp " + (need[lv - 1] - 1) + " / " + need[lv - 1], exp.text);
			gameControl.expTemp = 1;
			Engine.Frame();
			Assert.Equal(lv + 1, PlayerPrefs.GetInt("p1_lv"));
			Assert.Equal(0, PlayerPrefs.GetInt("p1_exp"));
		}
		// Eight level-ups from the fresh save give two points each, 16, and step each stat by the
		// same amount per level: hp 190 after one, 330 after eight, 20 a level.
		Assert.Equal(16, PlayerPrefs.GetInt("p1_s_point"));
		Assert.Equal(330f, PlayerPrefs.GetFloat("p1_hp"));
		Assert.Equal(42f, PlayerPrefs.GetFloat("p1_atk"));
		Assert.Equal(5.8f, PlayerPrefs.GetFloat("p1_spd"), 3);
		Assert.Equal(2.6f, PlayerPrefs.GetFloat("p1_hp_spd"), 3);
		Assert.Equal(4.2f, PlayerPrefs.GetFloat("p1_sp_spd"), 3);

		// At level 9, 700 exp changes only the display: the label reads Max, the bar is full and
		// hp stays.
		gameControl.expTemp = 700;
		Engine.Frames(2);
		Assert.Equal(9, PlayerPrefs.GetInt("p1_lv"));
		Assert.Equal("9", Find("UI Root/lv").GetComponent<UILabel>().text);
		Assert.Equal("Exp Max/Max", exp.text);
		Assert.Equal(1f, Find("UI Root/exp").GetComponent<UISlider>().value);
		Assert.Equal(330f, PlayerPrefs.GetFloat("p1_hp"));
	}

	[Fact]
	public void HomeShowsSkillLevelsWithMaxAndLevelsUpWithoutTheTip()
	{
		// Skill 1 at 9 shows Lv.Max; skill 3, never set, shows Lv.1.
		PlayerPrefs.SetInt("p1_s1_lv", 9);
		PlayerPrefs.SetInt("p1_s2_lv", 8);
		PlayerPrefs.SetInt("p1_s_point", 3);
		PlayerPrefs.SetInt("p1_exp", 1);
		Engine.LoadLevel("home");
		// In home one exp on top of 1 also levels up and raises the points from 3 to 5, but the
		// level-up tip stays hidden there.
		gameControl.expTemp = 1;
		Engine.Frames(2);
		gameControl gc = Find("UI Root").GetComponent<gameControl>();
		Assert.Equal("Lv.Max", gc.Skill_1_lv_label.text);
		Assert.Equal("Lv.8", gc.Skill_2_lv_label.text);
		Assert.Equal("Lv.1", gc.Skill_3_lv_label.text);
		Assert.Equal(2, PlayerPrefs.GetInt("p1_lv"));
		Assert.Equal("5", gc.skillPoint_label.text);
		Assert.False(gc.lvupTip.activeSelf);
	}

	[Fact]
	public void ComboTurnsRedAboveFifteenAndDropsAfterFiveQuietSeconds()
	{
		Load("mission_1");
		combo c = Find("UI Root/combo").GetComponent<combo>();
		Assert.False(c.Digital.gameObject.activeSelf);
		// 15 keeps the sprite white; 16 turns it red.
		combo.Combo = 15;
		Engine.Seconds(3);
		Assert.Equal("15", c.Digital.text);
		Assert.Equal(Color.white, c.comboSprite.color);
		combo.Combo = 16;
		// Setting the count again restarts the quiet timer: 4.9 s after 16 it still shows, 5.1 s
		// after it the count is 0 and the sprite hidden.
		Engine.Seconds(4.9f);
		Assert.Equal("16", c.Digital.text);
		Assert.Equal(Color.red, c.comboSprite.color);
		Engine.Seconds(0.2f);
		Assert.Equal(0, combo.Combo);
		Assert.False(c.comboSprite.gameObject.activeSelf);

		outTransition o = Find("UI Root/outTransition").GetComponent<outTransition>();
		// Trigger chooses which transition panels show; 3 turns on outTransition03, keeps 01 on
		// from before and leaves 02 and 04 off.
		o.Trigger = 1;
		Engine.Frame();
		Assert.True(o.outTransition01.activeSelf && o.outTransitionV01.activeSelf);
		o.Trigger = 3;
		Engine.Frame();
		Assert.True(o.outTransition03.activeSelf && o.outTransition01.activeSelf);
		Assert.False(o.outTransition02.activeSelf || o.outTransition04.activeSelf);
	}
}
