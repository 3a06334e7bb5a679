/*
 * Checks stamina, the "mp" pref, against time spent away from the home scene. Each minute since
 * the saved "system_Time" adds one point, up to 100. A minute inside a mission adds one more.
 * Quitting stores the current time and drops the mission result keys. Home registers the scenes,
 * and Away backdates the saved time before a load.
 */
using System;
using UnityEngine;
using Xunit;

public class StaminaTests : World
{
	displayMP shown;

	void Home()
	{
		Engine.Scene("home", () =>
		{
			Make<systemTime>("systemTime");
			shown = Make<displayMP>("mp");
			shown.displayMp = Make<UILabel>("label", shown.gameObject);
			shown.displayMpPercent = Make<UISlider>("slider", shown.gameObject);
			Make<quifGame>("quit");
		});
		Engine.Scene("mission_1", () => { });
	}

	static void Away(double minutes, int mp)
	{
		// Saving the time minus the given minutes makes the next home load see that many minutes
		// away, so 30 minutes on 50 gives the 80 asserted below.
		PlayerPrefs.SetString("system_Time", DateTime.Now.AddMinutes(-minutes).ToString());
		PlayerPrefs.SetInt("mp", mp);
	}

	[Fact]
	public void TimeAwayAndPlayRefillStaminaAndQuittingSavesTheTime()
	{
		Home();
		Away(30, 50);
		PlayerPrefs.SetInt("WinOrLose", 1);
		PlayerPrefs.SetInt("missionTime", 125);
		Engine.LoadLevel("home");
		Engine.Frame();
		// 50 + 30 = 80, so the result keys set above change nothing here; the slider shows 80 /
		// 100 = 0.8.
		Assert.Equal("體力 80 / 100", shown.displayMp.text);
		Assert.Equal(0.8, shown.displayMpPercent.value, 4);

		Engine.LoadLevel("mission_1");
		// Just over 60 seconds in a mission lifts 80 to 81.
		Engine.Seconds(60.1f);
		Assert.Equal(81, PlayerPrefs.GetInt("mp"));
		Engine.LoadLevel("home");
		Engine.Frame();
		Assert.Equal("體力 81 / 100", shown.displayMp.text);

		Click(GameObject.Find("quit"));
		Assert.True(Engine.quit);
		Assert.InRange((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("system_Time"))).TotalSeconds, 0, 5);
		Assert.False(PlayerPrefs.HasKey("WinOrLose") || PlayerPrefs.HasKey("missionTime"));
	}

	[Fact]
	public void StaminaFollowsTheTimeAwayAndStopsAt100()
	{
		Home();
		// Each tuple is minutes away, stored mp and expected mp. -1 means no saved time, so 40
		// stays 40; 65 minutes lifts 20 to 85; a day or two hours both stop at 100.
		var cases = new[] { (-1.0, 40, 40), (65, 20, 85), (24 * 60, 10, 100), (120, 50, 100) };
		foreach (var (minutes, mp, expected) in cases)
		{
			// Cleared before every load, as the World constructor does for the first one.
			systemTime.login = false;
			if (minutes < 0) PlayerPrefs.SetInt("mp", mp);
			else Away(minutes, mp);
			Engine.LoadLevel("home");
			Engine.Frame();
			Assert.Equal(expected, PlayerPrefs.GetInt("mp"));
		}
		// Time passing at full stamina leaves it at 100.
		Engine.Seconds(60.1f);
		Assert.Equal(100, PlayerPrefs.GetInt("mp"));
	}
}
