/*
 * Checks which music each scene's musicControl picks, the music and sound toggles, and which
 * sounds buttons and timers ask for. Load builds a scene whose UI Root has an AudioSource and a
 * musicControl with a clip named own, steps one frame and returns that source, whose played list
 * records every clip played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Music and sounds.
public class SoundTests : World
{
	static AudioSource Load(string level)
	{
		Engine.Scene(level, () =>
		{
			GameObject root = Scenes.Obj("UI Root");
			root.AddComponent<AudioSource>();
			root.AddComponent<musicControl>().BGM1 = new AudioClip { name = "own" };
		});
		Engine.LoadLevel(level);
		Engine.Frame();
		return GameObject.Find("UI Root").GetComponent<AudioSource>();
	}

	[Fact]
	public void EachScenePicksItsMusicWhichPlaysWhileBgmIsOn()
	{
		string[] levels = { "menu", "selectRole", "clearing", "opening", "home", "mission_0", "mission_1", "mission_1_2", "mission_1_4", "mission_2", "mission_2_2", "mission_3", "ending", "roleInfo" };
		// levels and music pair by index; roleInfo is the only scene here that keeps the
		// musicControl's own clip.
		string[] music = { "menu", "menu", "menu", "opening", "home", "mission1", "mission1", "mission1", "mission1", "mission2", "mission2", "mission3", "ending", "own" };
		AudioSource bgm = null;
		for (int i = 0; i < levels.Length; i++)
		{
			bgm = Load(levels[i]);
			Assert.Equal(music[i], bgm.clip.name);
			Assert.True(bgm.isPlaying);
		}

		// bgmON turns music off.
		GameObject toggle = Make<bgmON>("bgmON").gameObject;
		Click(toggle);
		Engine.Frame();
		Assert.False(bgm.isPlaying);
		buttonSet[] sets = new buttonSet[3];
		for (int i = 0; i < 3; i++)
		{
			sets[i] = Make<buttonSet>("set" + i);
			sets[i].BGM_or_SE = i + 1;
			sets[i].ActiveTarget = Scenes.Obj("mark" + i, null, i != 1);
		}
		// After a frame each buttonSet's mark follows its setting: set 0, whose BGM_or_SE is 1,
		// hides while music is off; the other two show.
		Engine.Frame();
		Assert.False(sets[0].ActiveTarget.activeSelf);
		Assert.True(sets[1].ActiveTarget.activeSelf && sets[2].ActiveTarget.activeSelf);
		// Clicking set 0 and the toggle again brings music and its mark back.
		Click(sets[0].gameObject);
		Click(toggle);
		Engine.Frame();
		Assert.True(bgm.isPlaying && sets[0].ActiveTarget.activeSelf);
	}

	[Fact]
	public void ButtonsAndTimersAskForSoundsOnceWhileSoundIsOn()
	{
		AudioSource se = Load("menu");
		clickSE once = Make<clickSE>("once"), always = Make<clickSE>("always");
		// onlyOnce plays on the first of its two clicks, so the four clicks give three click
		// sounds.
		once.onlyOnce = true;
		foreach (clickSE c in new[] { once, once, always, always })
		{
			Click(c.gameObject);
			Engine.Frame();
		}
		Click(Make<cancelSE>("cancel").gameObject);
		Engine.Frame();
		EndSE end = Make<EndSE>("end");
		end.countdown = 0.3f;
		end.SoundEffectNum = 10;
		Engine.Seconds(1);
		UILabel saying = Make<UILabel>("saying");
		weSay say = Make<weSay>("weSay");
		say.say = "hi";
		Click(say.gameObject);
		Assert.Equal("hi", saying.text);
		Engine.Seconds(3.5f);
		// The full record in order: clicks, cancel, then the sounds from EndSE and weSay.
		Assert.Equal(new[] { "click", "click", "click", "cancel", "levelup", "clearing", "clearing", "clearing", "clearing", "clearing", "clearing" },
			se.played.Select(c => c.name).ToArray());

		GameObject toggle = Make<seON>("seON").gameObject;
		// With sound off, mCall 3 plays nothing; turned on again, mCall 31 is reset to 0 yet adds
		// nothing, so played stays at 11.
		Click(toggle);
		musicControl.mCall = 3;
		Engine.Frames(3);
		Click(toggle);
		musicControl.mCall = 31;
		Engine.Frame();
		Assert.Equal(0, musicControl.mCall);
		Assert.Equal(11, se.played.Count);
	}
}
