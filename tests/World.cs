/*
 * Gives every test class a freshly reset engine and game state, run one test at a time because all
 * tests share them. Click sends OnClick to a widget, and Make creates a named object, optionally
 * under a parent, carrying one component.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world, empty PlayerPrefs and the game's statics reset.</summary>
public abstract class World
{
	protected World()
	{
		Engine.Reset();
		// Sound flags start on and the music call counter starts at 0, which the mission clears in
		// StoryTests rely on to reach exactly 15.
		musicControl.bgmON = 1;
		musicControl.seON = 1;
		musicControl.mCall = 0;
		gameControl.hurt = 0;
		gameControl.key = 0;
		gameControl.expTemp = 0;
		gameControl.loadMaxHP = 0;
		missionKey.playerDead = false;
		boss01.isEnding = false;
		systemTime.login = false;
		AR_ON.ARSwitch = false;
		PlayerNetWorking.networkingHurt = 0;
		p1Control.teachLock = false;
	}

	protected static void Click(GameObject widget) { widget.SendMessage("OnClick"); }

	protected static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}
}
