/*
 * Drives the menu's start and name-entry flow and checks the defaults written for a new save.
 * MenuScene rebuilds the panel, tip and buttons on every load and stores them in fields, so tests
 * read whatever the latest load created.
 */
using UnityEngine;
using Xunit;

public class MenuTests : World
{
	menuStart start;
	menuPlayerNameDone done;
	GameObject namePanel, tip;

	void MenuScene()
	{
		Engine.Scene("menu", () =>
		{
			namePanel = new GameObject("playerNamePanel");
			namePanel.SetActive(false);
			tip = new GameObject("tip");
			tip.SetActive(false);
			start = Make<menuStart>("start");
			start.playerNamePanel = namePanel;
			start.outAni = new GameObject("outAni");
			start.time = 1;
			done = Make<menuPlayerNameDone>("done", namePanel);
			done.playerName = Make<UIInput>("input", namePanel);
			done.tip = tip;
			done.cNG = Make<creatNewGame>("creatNewGame");
			done.outAni = start.outAni;
			done.time = 1;
		});
		Engine.Scene("Loading", () => Make<Loading>("Loading"));
		// The Loading scene is registered before the menu loads because the start buttons pass
		// through it.
		Engine.LoadLevel("menu");
	}

	[Fact]
	public void NewGameAsksForANameAndSavesTheDefaults()
	{
		MenuScene();
		Click(start.gameObject);
		Assert.True(namePanel.activeSelf);

		Click(done.gameObject);
		Engine.Seconds(2);
		Assert.True(tip.activeSelf);
		// With an empty name, done shows the tip, writes no save and stays on the menu.
		Assert.Equal(0, PlayerPrefs.GetInt("isSaved"));
		Assert.Equal("menu", Application.loadedLevelName);

		done.playerName.value = "Ada";
		Click(done.gameObject);
		Assert.False(tip.activeSelf);
		Engine.Seconds(1.1f);
		// Once a name is entered, the defaults are saved 1 s later and the opening scene follows.
		Assert.Equal("Ada", PlayerPrefs.GetString("playerName"));
		Assert.Equal(1, PlayerPrefs.GetInt("p1_lv"));
		Assert.Equal(170f, PlayerPrefs.GetFloat("p1_hp"));
		Assert.Equal(10f, PlayerPrefs.GetFloat("p1_atk"));
		Assert.Equal(5f, PlayerPrefs.GetFloat("p1_spd"));
		Assert.Equal(100, PlayerPrefs.GetInt("mp"));
		Assert.Equal(1, PlayerPrefs.GetInt("isSaved"));
		Engine.Frames(2);
		Assert.Equal("opening", Application.loadedLevelName);
	}

	[Fact]
	public void StartWithASaveGoesHomeAndDeletingItAsksAgain()
	{
		MenuScene();
		done.cNG.p1Set();
		Click(start.gameObject);
		// With an existing save, start skips the name panel and goes home.
		Assert.False(namePanel.activeSelf);
		Engine.Seconds(1.1f);
		Engine.Frames(2);
		Assert.Equal("home", Application.loadedLevelName);

		MenuScene();
		Click(Make<saveDelete>("delete").gameObject);
		// saveDelete zeroes p1_lv, so start asks for a name again.
		Assert.Equal(0, PlayerPrefs.GetInt("p1_lv"));
		Click(start.gameObject);
		Assert.True(namePanel.activeSelf);
	}
}
