using UnityEngine;
using Xunit;

/// <summary>The AR mission. What the tracker does (the marker's renderers, ARSwitch) is the host's input.</summary>
public class ARTests : World
{
	ARCheck check;
	ARStart start;
	Renderer marker;
	GameObject tip, intrigue;

	void Earth(string level)
	{
		new creatNewGame().p1Set();
		Scenes.Register();
		Engine.Scene(level, () => Scenes.Mission(() =>
		{
			GameObject screen = Scenes.Obj("checkScreen");
			check = Scenes.Add<ARCheck>("check", screen);
			check.checkButton = check.gameObject.AddComponent<UISprite>();
			check.checkButtonCollider = check.gameObject.AddComponent<BoxCollider2D>();
			marker = check.particleCheck = Scenes.Add<Renderer>("markerParticle", Scenes.Obj("ImageTarget"));
			// A disabled renderer is the tracker not seeing the marker; the first test enables it
			// to report a find.
			marker.enabled = false;
			check.mySelf = screen;
			check.stage = Scenes.Obj("stage", null, false);
			check.ui = Scenes.Obj("ui", null, false);
			check.p1button = Scenes.Obj("p1button", null, false);
			check.player = Scenes.Obj("player", null, false);
			check.gameControlTemp = Scenes.Obj("gameControlTemp", null, false);
			check.easytouch = Scenes.Obj("easytouch", null, false);
			check.stageEvent = Scenes.Obj("events", null, false);
			check.timeToStart = 1;
			monsterEnent1 m = Scenes.Add<monsterEnent1>("monsterEnent1");
			m.intrigueON = 1;
			m.enemyType1 = (GameObject)Resources.Load("enemy/ai02");
			m.amount1 = 2;
			m.x1 = m.z1 = 5;
			m.intrigue1 = intrigue = Scenes.Obj("intrigue1");
			tip = Scenes.Obj("tip");
			Scenes.Add<AR_ON>("AR_ON").tip = tip;
			start = Scenes.Add<ARStart>("start");
			start.easyTouch = GameObject.Find("EasyTouch");
		}));
		Engine.LoadLevel(level);
		// start is only set inside the builder, so these lines need LoadLevel to have run it; the
		// leading slash makes Find match only a UI Root at the top of the hierarchy.
		start.ui01 = GameObject.Find("/UI Root/UI");
		start.ui02 = GameObject.Find("/UI Root/p1Button");
	}

	[Fact]
	public void TheMarkerStartsTheMissionAndKeysReleaseEnemies()
	{
		Earth("mission_AREarth");
		Renderer body = GameObject.Find("p1/v1").GetComponent<SkinnedMeshRenderer>();
		body.enabled = false;
		Engine.Frame();
		Assert.Equal(Color.gray, check.checkButton.color);
		Assert.False(check.checkButtonCollider.enabled);
		Engine.Seconds(0.5f);
		Assert.False(tip.activeSelf);
		Assert.False(start.ui01.activeSelf || start.ui02.activeSelf || start.easyTouch.activeSelf);

		marker.enabled = true;
		AR_ON.ARSwitch = true;
		Engine.Frame();
		Assert.Equal(Color.white, check.checkButton.color);
		Assert.True(check.checkButtonCollider.enabled);
		Assert.True(tip.activeSelf);
		Click(check.gameObject);
		Assert.True(check.stage.activeSelf);
		// timeToStart is 1, so after the click the objects are still off at 0.9 s and all on at
		// 1.1 s.
		Engine.Seconds(0.9f);
		Assert.False(check.ui.activeSelf);
		Engine.Seconds(0.2f);
		foreach (GameObject on in new[] { check.ui, check.p1button, check.player, check.gameControlTemp, check.easytouch, check.stageEvent })
			Assert.True(on.activeSelf);
		Assert.False(check.mySelf.activeSelf);

		Click(start.gameObject);
		Engine.Seconds(0.5f);
		Assert.True(body.enabled);
		Assert.True(start.ui01.activeSelf && start.ui02.activeSelf && start.easyTouch.activeSelf);

		Assert.Empty(p1Control.enemyTemp);
		gameControl.key = 1;
		Engine.Frames(3);
		Assert.Single(p1Control.enemyTemp);
		Assert.True(intrigue.activeSelf);
		gameControl.key = 2;
		Engine.Frames(3);
		Assert.Equal(2, p1Control.enemyTemp.Count);
		Assert.False(intrigue.activeSelf);
	}

	[Fact]
	public void OutsideTheARMissionKeysReleaseNoEnemies()
	{
		Earth("mission_1");
		Engine.Frame();
		gameControl.key = 2;
		Engine.Frames(3);
		Assert.False(intrigue.activeSelf);
		Assert.Empty(p1Control.enemyTemp);
	}
}
