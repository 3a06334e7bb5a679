/*
 * Checks the small UI helpers that show or hide GameObjects on a click, after a delay or on a
 * PlayerPrefs flag. Each test attaches helpers to plain inactive or active objects, steps seconds,
 * and reads the targets' activeSelf states.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The screen helpers.
public class HelperTests : World
{
	/// <summary>
	/// Makes one object named "o" for each flag, active or inactive as given.
	/// </summary>
	static GameObject[] Objs(params bool[] active) { return Array.ConvertAll(active, a => Scenes.Obj("o", null, a)); }

	[Fact]
	public void HelpersShowAndHideTheirTargets()
	{
		GameObject[] o = Objs(true, false, false, true, false, false, true, false, true, false);
		active_On_or_off onOff = Make<active_On_or_off>("onOff"), auto = Make<active_On_or_off>("auto");
		onOff.timeToGo = 1;
		onOff.ActiveTrueTarget2 = o[1];
		onOff.ActiveFalseTarget3 = o[0];
		auto.noClick = true;
		auto.timeToGo = 0.5f;
		auto.ActiveTrueTarget = o[2];
		active_toggle toggle = Make<active_toggle>("toggle");
		toggle.ActiveTarget1 = o[3];
		toggle.ActiveTarget2 = o[4];
		timeToStart start = Make<timeToStart>("start");
		start.countdown = 1.5f;
		start.Ture2 = o[5];
		start.False1 = o[6];
		Make<easytouchStart>("easytouchStart").easy = o[7];
		Make<unbackButton>("unback").quit = o[8];
		Make<failedConnectTip>("tip").failedTip = o[9];
		Engine.Frame();
		Click(onOff.gameObject);
		Click(toggle.gameObject);
		Click(GameObject.Find("unback"));
		// Turns the ten targets into a string of 1s and 0s, with o[0] first.
		Func<string> shown = () => string.Concat(Array.ConvertAll(o, g => g.activeSelf ? "1" : "0"));
		// The clicks have already turned the toggle's first target off and its second on, and
		// hidden unback's quit.
		Assert.Equal("1000101000", shown());
		Engine.Seconds(0.6f);
		// At 0.6 s the no-click helper has shown o[2], 0.5 s after it started.
		Assert.Equal("1010101000", shown());
		Engine.Seconds(0.5f);
		// At 1.1 s onOff has swapped o[0] off and o[1] on. easytouchStart has shown o[7] and
		// removed itself.
		Assert.Equal("0110101100", shown());
		Assert.Null(GameObject.Find("easytouchStart").GetComponent<easytouchStart>());
		Engine.Seconds(0.5f);
		// At 1.6 s the 1.5 s countdown has shown o[5] and hidden o[6].
		Assert.Equal("0110110100", shown());
		o[2].SetActive(false);
		o[5].SetActive(false);
		PlayerPrefs.SetInt("failedToConnect", 1);
		Engine.Seconds(2);
		// o[2] and o[5] stay hidden after being set off by hand. The failedToConnect flag has
		// brought up the tip in o[9].
		Assert.Equal("0100100101", shown());
		Click(Make<failedConnectPress>("press").gameObject);
		Assert.Equal(0, PlayerPrefs.GetInt("failedToConnect"));
	}

	[Fact]
	public void ClockLockHidesItsTargetsForTimeOnEveryClick()
	{
		clockLock clock = Make<clockLock>("lock");
		clock.time = 1;
		GameObject a = clock.Target = Objs(true)[0], c = clock.Target3 = Objs(true)[0];
		Engine.Frame();
		// Two rounds show that a second click hides the targets again for the full time, not just
		// once.
		for (int i = 0; i < 2; i++)
		{
			Click(clock.gameObject);
			Assert.False(a.activeSelf || c.activeSelf);
			Engine.Seconds(0.9f);
			Assert.False(a.activeSelf || c.activeSelf);
			Engine.Seconds(0.2f);
			Assert.True(a.activeSelf && c.activeSelf);
		}
	}

	[Fact]
	public void EscapeClicksQuitAndThePageWork()
	{
		phoneButtonControl phone = Make<phoneButtonControl>("phone");
		UIPlayTween[] tweens = Array.ConvertAll(Objs(false, false, false), g => Make<UIPlayTween>("tween"));
		for (int i = 0; i < 3; i++) tweens[i].tweenTarget = Objs(false)[0];
		phone.uiPT_2 = tweens[0];
		phone.uiPT_2_1 = tweens[1];
		phone.uiPT_4 = tweens[2];
		GameObject cam = Make<clickEffect>("Main Camera").gameObject;
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		GameObject button = Make<click>("button").gameObject;
		Engine.Frame();
		Assert.False(tweens[0].tweenTarget.activeSelf);
		Engine.keysHeld.Add(KeyCode.Escape);
		Engine.Frame();
		// Escape activates the targets of all three tweens.
		Assert.All(tweens, t => Assert.True(t.tweenTarget.activeSelf));

		Engine.mousePosition = new Vector3(3, 4, 0);
		Click(button);
		// The click effect takes the mouse x and y and the camera's z of -10.
		BossTests.Near(new Vector3(3, 4, -10), GameObject.Find("Click(Clone)").transform.position);
		for (int i = 0; i < 3; i++)
		{
			// Mouse downs on consecutive frames spawn only one effect. The third press, 0.25 s
			// later, spawns one again.
			Engine.Seconds(i == 2 ? 0.25f : 0);
			Engine.mouseButtonDown = true;
			Engine.Frame();
			GameObject effect = GameObject.Find("Main Camera/clickEffect(Clone)");
			Assert.Equal(i != 1, effect != null);
			if (i == 0) BossTests.Near(new Vector3(3, 4, 0), effect.transform.position);
			UnityEngine.Object.Destroy(effect);
		}

		// Console output is captured to read the address printed when the button opens the page.
		TextWriter console = Console.Out, output = new StringWriter();
		Console.SetOut(output);
		Click(Make<gotoFacebook>("facebook").gameObject);
		Console.SetOut(console);
		Assert.Contains("https://www.facebook.com/examplestudio", output.ToString());
		Click(Make<quifGame>("quit").gameObject);
		Assert.True(Engine.quit);
	}
}
