/*
 * Run writes a finished run's outcome and its hit and dodge counts to PlayerPrefs, loads the
 * clearing scene and keeps its results script. The tests then count frames to check when each line
 * and star appears, which grade shows and how much exp it gives. The constructor registers the
 * scenes and writes a fresh save, so p1_exp starts alike in every test.
 */
using UnityEngine;
using Xunit;

// clearing, in the results scene of example/Scenes.cs.
public class ResultsTests : World
{
	clearing r;

	public ResultsTests()
	{
		Scenes.Register();
		new GameObject("save").AddComponent<creatNewGame>().p1Set();
	}

	void Run(int win, float hits, float tries, float taken, float strikes)
	{
		PlayerPrefs.SetInt("WinOrLose", win);
		PlayerPrefs.SetFloat("hitRate_son", hits);
		PlayerPrefs.SetFloat("hitRate", tries);
		PlayerPrefs.SetFloat("dodgeRate_son", taken);
		PlayerPrefs.SetFloat("dodgeRate", strikes);
		Engine.LoadLevel("clearing");
		r = Scenes.results.results;
	}

	[Fact]
	public void EachLineShowsInItsStepThenTheGradeOpensTheWayHome()
	{
		PlayerPrefs.SetInt("gethpBall", 2);
		PlayerPrefs.SetInt("getspBall", 6);
		PlayerPrefs.SetInt("missionTime", 125);
		Run(1, 30, 40, 10, 40);
		UILabel[] lines = { r.kill, r.hit, r.dodge, r.hpBall, r.spBall, r.time };
		GameObject[] stars = { r.star1, r.star2, r.star3, r.star4, r.star5, r.star6 };
		// missionTime 125 shows as 2 minutes and 5 seconds.
		string[] texts = { "達成", "75%", "75%", "2", "6", "2分5秒" };
		// Nothing shows for 99 frames; then each line and its star appear on their own frame, 25
		// frames apart.
		Engine.Frames(99);
		for (int i = 0; i < 6; i++)
		{
			Assert.False(lines[i].gameObject.activeSelf);
			Engine.Frame();
			Assert.True(lines[i].gameObject.activeSelf && stars[i].activeSelf);
			Assert.Equal(texts[i], lines[i].text);
			Engine.Frames(24);
		}
		// The next button stays disabled and grey until the grade appears, one frame after the
		// last line.
		Assert.False(r.defineCollider.enabled);
		Assert.Equal(Color.gray, r.defineSprite.color);
		Engine.Frame();
		Assert.True(r.Evaluation_S.activeSelf);
		Assert.False(r.Evaluation_A.activeSelf || r.Evaluation_F.activeSelf);
		// S gives 10 exp, and only once: 100 frames later it is still 10.
		Assert.Equal(10, PlayerPrefs.GetInt("p1_exp"));
		Assert.True(r.defineCollider.enabled);
		Assert.Equal(Color.white, r.defineSprite.color);
		Engine.Frames(100);
		Assert.Equal(10, PlayerPrefs.GetInt("p1_exp"));

		Click(Scenes.results.next.gameObject);
		Engine.Seconds(0.6f);
		Assert.Equal("home", Application.loadedLevelName);
	}

	[Fact]
	public void GradesChangeAtTheirBandEdgesAndTheTutorialGivesNoExp()
	{
		// hit% + dodge%: 70 + 70 = 140 is S, 139 A, 100 A, 99 B, 60 B, 59 C.
		var cases = new[] { new { hits = 70, taken = 30, grade = "S", exp = 10 }, new { hits = 70, taken = 31, grade = "A", exp = 7 },
			new { hits = 50, taken = 50, grade = "A", exp = 7 }, new { hits = 49, taken = 50, grade = "B", exp = 4 },
			new { hits = 30, taken = 70, grade = "B", exp = 4 }, new { hits = 30, taken = 71, grade = "C", exp = 1 } };
		foreach (var c in cases)
		{
			PlayerPrefs.SetInt("p1_exp", 0);
			Run(1, c.hits, 100, c.taken, 100);
			Engine.Frames(250);
			Assert.Equal(c.grade, GradeShown());
			Assert.Equal(c.exp, PlayerPrefs.GetInt("p1_exp"));
		}

		// isTeach still shows a grade but gives no exp, and is cleared afterwards.
		PlayerPrefs.SetInt("isTeach", 1);
		PlayerPrefs.SetInt("p1_exp", 0);
		// 3 of 3 hit and 0 of 2 taken is 100 + 100, an S.
		Run(1, 3, 3, 0, 2);
		Engine.Frames(250);
		Assert.Equal("S", GradeShown());
		Assert.Equal(0, PlayerPrefs.GetInt("p1_exp"));
		Assert.Equal(0, PlayerPrefs.GetInt("isTeach"));

		// A win with no attacks either way grades the 0% and 0% shown: C.
		Run(1, 0, 0, 0, 0);
		Engine.Frames(250);
		Assert.Equal("C", GradeShown());
		Assert.Equal(1, PlayerPrefs.GetInt("p1_exp"));
	}

	string GradeShown()
	{
		// Joins the names of every shown grade object: none shown gives an empty string, and two
		// shown would fail the compare.
		string shown = "";
		foreach (GameObject g in new[] { r.Evaluation_S, r.Evaluation_A, r.Evaluation_B, r.Evaluation_C, r.Evaluation_F })
			if (g.activeSelf) shown += g.name;
		return shown;
	}

	[Fact]
	public void AFailedRunWithNoAttacksShowsZeroPercentAndF()
	{
		PlayerPrefs.SetInt("p1_exp", 5);
		// A loss keeps the 5 exp and shows F; zero tries and strikes show both rates as 0%.
		Run(0, 0, 0, 0, 0);
		Engine.Frames(250);
		Assert.Equal("失敗", r.kill.text);
		Assert.Equal("0%", r.hit.text);
		Assert.Equal("0%", r.dodge.text);
		Assert.Equal("0分0秒", r.time.text);
		Assert.Equal("F", GradeShown());
		Assert.Equal(5, PlayerPrefs.GetInt("p1_exp"));
		Assert.True(r.defineCollider.enabled);
	}
}
