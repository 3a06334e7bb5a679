/*
 * Checks spending skill points on the role info screen and the level-9 cap of each skill. Scenes
 * registers a home scene with the skill reminder button and a roleInfo scene with the stat card,
 * the three skill level-up buttons and the info toggle. Sound gives each scene a UI Root
 * AudioSource and a musicControl whose own AudioSource, se, records the sounds played, which Up
 * reads after each click.
 */
using UnityEngine;
using Xunit;

public class SkillTests : World
{
	AudioSource se;
	abilityValue card;
	skillInfoChange info;

	void Sound()
	{
		new GameObject("UI Root").AddComponent<AudioSource>();
		se = Make<musicControl>("music").gameObject.AddComponent<AudioSource>();
	}

	void Scenes()
	{
		Engine.Scene("Loading", () => Make<Loading>("Loading"));
		Engine.Scene("home", () =>
		{
			Sound();
			skillRemind remind = Make<skillRemind>("skill");
			remind.skillButton = remind.gameObject.AddComponent<UISprite>();
			remind.gameObject.AddComponent<gotoRoleInfo>();
		});
		Engine.Scene("roleInfo", () =>
		{
			Sound();
			card = Make<abilityValue>("card");
			card.lv = Make<UILabel>("lv");
			card.hp = Make<UILabel>("hp");
			card.atk = Make<UILabel>("atk");
			card.spd = Make<UILabel>("spd");
			card.hpHeal = Make<UILabel>("hpHeal");
			card.spHeal = Make<UILabel>("spHeal");
			Make<skill01_levelup>("s1");
			Make<skill02_levelup>("s2");
			Make<skill03_levelup>("s3");
			info = Make<skillInfoChange>("info");
			// All three name slots share one object and all three info slots another, so the
			// toggle shown on s1 is the same for every skill.
			info.s1n = info.s2n = info.s3n = new GameObject("names");
			info.s1i = info.s2i = info.s3i = new GameObject("infos");
			info.s1i.SetActive(false);
		});
	}

	void Up(string skill, string sound)
	{
		Click(GameObject.Find(skill));
		Engine.Frame();
		Assert.Equal(sound, se.played[se.played.Count - 1].name);
	}

	[Fact]
	public void APointIsSpentOnASkillAndRefusedWithoutOne()
	{
		Scenes();
		Make<creatNewGame>("new").p1Set();
		PlayerPrefs.SetInt("p1_s_point", 2);
		PlayerPrefs.SetInt("p1_lv", 6);
		PlayerPrefs.SetFloat("p1_spd", 5.5f);
		Engine.LoadLevel("home");
		Engine.Seconds(0.3f);
		UISprite button = GameObject.Find("skill").GetComponent<UISprite>();
		// With points to spend the reminder is tinted: full red, green below 0.8.
		Assert.True(button.color.r == 1 && button.color.g < 0.8f);
		Click(button.gameObject);
		// A click freezes the colour for 0.2 s and reaches roleInfo after a little over a second.
		Color shown = button.color;
		Engine.Seconds(0.2f);
		Assert.Equal(shown, button.color);
		Engine.Seconds(1);
		Engine.Frames(2);
		Assert.Equal("roleInfo", Application.loadedLevelName);
		Assert.Equal("Lv. 6 170 10 6 1 1", string.Join(" ", card.lv.text, card.hp.text, card.atk.text, card.spd.text, card.hpHeal.text, card.spHeal.text));

		// With two points s1 goes to 2 with sp 9, then s2 to 2 with time 110 and dr 0.55; with
		// none left s3 plays cancel and stays at level 1.
		Up("s1", "levelup");
		Assert.Equal(new[] { 1, 2, 9 }, new[] { PlayerPrefs.GetInt("p1_s_point"), PlayerPrefs.GetInt("p1_s1_lv"), PlayerPrefs.GetInt("p1_s1_sp") });
		Up("s2", "levelup");
		Assert.Equal(new[] { 0, 2, 110 }, new[] { PlayerPrefs.GetInt("p1_s_point"), PlayerPrefs.GetInt("p1_s2_lv"), PlayerPrefs.GetInt("p1_s2_time") });
		Assert.Equal(0.55, PlayerPrefs.GetFloat("p1_s2_dr"), 4);
		Up("s3", "cancel");
		Assert.Equal(new[] { 1, 50 }, new[] { PlayerPrefs.GetInt("p1_s3_lv"), PlayerPrefs.GetInt("p1_s3_sp") });
		Assert.Equal(0.8, PlayerPrefs.GetFloat("p1_s3_atk"), 4);

		Click(info.gameObject);
		Assert.True(!info.s1n.activeSelf && info.s1i.activeSelf);
		Click(info.gameObject);
		Assert.True(info.s1n.activeSelf && !info.s1i.activeSelf);
	}

	[Fact]
	public void EachSkillStopsAtLevel9()
	{
		// Five points cover one raise per skill from 8 to 9; the first click leaves mCall 10, the
		// refused second at 9 leaves 7 and spends nothing.
		PlayerPrefs.SetInt("p1_s_point", 5);
		PlayerPrefs.SetInt("p1_s3_sp", 50);
		PlayerPrefs.SetFloat("p1_s3_atk", 1);
		foreach (MonoBehaviour skill in new MonoBehaviour[] { Make<skill01_levelup>("s1"), Make<skill02_levelup>("s2"), Make<skill03_levelup>("s3") })
		{
			string lv = "p1_s" + skill.name[1] + "_lv";
			PlayerPrefs.SetInt(lv, 8);
			Click(skill.gameObject);
			Assert.Equal(10, musicControl.mCall);
			Click(skill.gameObject);
			Assert.Equal(7, musicControl.mCall);
			Assert.Equal(9, PlayerPrefs.GetInt(lv));
		}
		// Three raises leave 2 of the 5 points; s3's raise lowers sp from 50 to 48 and lifts atk
		// from 1 to 1.05.
		Assert.Equal(2, PlayerPrefs.GetInt("p1_s_point"));
		Assert.Equal(48, PlayerPrefs.GetInt("p1_s3_sp"));
		Assert.Equal(1.05, PlayerPrefs.GetFloat("p1_s3_atk"), 4);
	}
}
