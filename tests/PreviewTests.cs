/*
 * Builds the roleInfo preview by hand and checks that the attack button chains the preview hero's
 * four attack clips on the tree, how treeCombo turns hits into mp, and that the super form body's
 * animations run at double speed while moving. Clips gives each object its named clips, with
 * attack clips short and fixed and all others endless, so only attacks ever end on their own.
 */
using UnityEngine;
using Xunit;

/// <summary>The hero preview hitting the tree, and the super form's body.</summary>
public class PreviewTests : World
{
	p1Show hero;
	GameObject button;
	treeCombo tree;
	Animation v2;

	static Animation Clips(GameObject go, params string[] names)
	{
		Animation a = go.AddComponent<Animation>();
		// p1Atk03 lasts 0.6 s, the other attacks 0.4 s; every other clip never ends.
		foreach (string n in names) a.AddClip(n, n.StartsWith("p1Atk") ? (n == "p1Atk03" ? 0.6f : 0.4f) : float.PositiveInfinity);
		return a;
	}

	void Preview()
	{
		// mp starts at 50 so a gain of one can be seen.
		PlayerPrefs.SetInt("mp", 50);
		Engine.Scene("roleInfo", () =>
		{
			hero = Scenes.Add<p1Show>("p1Show");
			Clips(hero.gameObject, "p1Idle", "p1Move", "p1Atk00", "p1Atk01", "p1Atk02", "p1Atk03");
			v2 = Clips(Scenes.Obj("p1v2Show"), "p1v2Idle", "p1v2Move");
			v2.gameObject.AddComponent<p1v2Show>();
			GameObject root = Scenes.Obj("UI Root");
			button = Scenes.Add<p1ShowButton>("attack", root).gameObject;
			button.GetComponent<p1ShowButton>().targetScript = hero;
			tree = Scenes.Add<treeCombo>("treeCombo", root);
			tree.comboSprite = Scenes.Add<UISprite>("comboSprite", root);
			tree.Digital = Scenes.Add<UILabel>("Digital", root);
			tree.digitalTween = Scenes.Add<UIPlayTween>("digitalTween", root);
		});
		Engine.LoadLevel("roleInfo");
		Engine.Frame();
	}

	[Fact]
	public void ThePreviewHeroChainsFourHitsOnTheTree()
	{
		Preview();
		Animation a = hero.GetComponent<Animation>();
		for (int i = 0; i < 4; i++)
		{
			Click(button);
			// A press queues the next hit; it starts only when the clip playing ends.
			if (i > 0)
			{
				Engine.Frame();
				Assert.True(a.IsPlaying("p1Atk0" + (i - 1)));
			}
			// The wait for the queued hit to start is bounded at 40 frames.
			for (int f = 0; !a.IsPlaying("p1Atk0" + i); f++)
			{
				Assert.True(f < 40);
				Engine.Frame();
			}
			Assert.Equal((i + 1).ToString(), tree.Digital.text);
			// Each hit leaves musicControl.mCall at 3.
			Assert.Equal(3, musicControl.mCall);
			Engine.Frames(11);
		}
		// A fifth press after the chain starts nothing: the hero is idle within 0.5 s, the count
		// stays 4 for a while and is 0 by 1.1 s.
		Click(button);
		Engine.Seconds(0.5f);
		Assert.True(a.IsPlaying("p1Idle"));
		Assert.Equal("4", tree.Digital.text);
		Engine.Seconds(0.6f);
		Assert.Equal("0", tree.Digital.text);

		// p1v2Show puts the body back to idle the frame after a move clip is played.
		v2.Play("p1v2Move");
		Engine.Frame();
		Assert.True(v2.IsPlaying("p1v2Idle"));
	}

	void Hits(int count)
	{
		for (int i = 0; i < count; i++)
		{
			// Each hit is followed by 0.2 s, well short of the one-second rest that drops the
			// count.
			treeCombo.treeComboValue++;
			Engine.Seconds(0.2f);
		}
	}

	[Fact]
	public void TenCountedHitsOnTheTreeGiveOneMp()
	{
		Preview();
		// The first hit after a rest is taken into the snapshot; each later one counts.
		Hits(9);
		// Nine hits leave the sprite white; the tenth turns it red.
		Assert.Equal(Color.white, tree.comboSprite.color);
		Hits(1);
		Assert.Equal(Color.red, tree.comboSprite.color);
		Assert.Equal(50, PlayerPrefs.GetInt("mp"));
		Hits(1);
		Assert.Equal(51, PlayerPrefs.GetInt("mp"));

		// A rest of a second drops the count and the frames counted so far; the drop's own frame counts.
		Hits(5);
		Engine.Seconds(1.2f);
		Assert.Equal("0", tree.Digital.text);
		Hits(9);
		Assert.Equal(51, PlayerPrefs.GetInt("mp"));
		Hits(1);
		Assert.Equal(52, PlayerPrefs.GetInt("mp"));

		// A value of 99 is reset to 0 on the next frame.
		treeCombo.treeComboValue = 99;
		Engine.Frame();
		Assert.Equal(0, treeCombo.treeComboValue);
	}

	[Fact]
	public void TheSuperFormBodyRunsAtDoubleSpeedWhileMoving()
	{
		new creatNewGame().p1Set();
		Scenes.Register();
		Engine.Scene("mission_1", () => Scenes.Mission(null));
		Engine.LoadLevel("mission_1");
		Engine.Frame();
		Animation body = GameObject.Find("p1/v2").GetComponent<Animation>();
		// Moving sets every state of the v2 body to speed 2; releasing sets them back to 1 the
		// next frame.
		EasyJoystick.Move(new Vector2(0, 1));
		Engine.Frame();
		foreach (AnimationState s in body) Assert.Equal(2f, s.speed);
		EasyJoystick.Release();
		Engine.Frame();
		foreach (AnimationState s in body) Assert.Equal(1f, s.speed);
	}
}
