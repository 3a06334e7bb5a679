/*
 * Plays the online duel against PhotonStandIn, which keeps the room and its players. Lobby writes
 * a fresh level-3 save for player Ada, registers the networked hero prefab, builds the lobby and
 * duel scenes, and loads the lobby. InRoom connects and creates a room, which loads the duel and
 * spawns her hero; Seen makes the copy of that hero another client would hold, sharing its owner
 * and view id. The duel tests act on the local hero and read the copy, while the lobby and failure
 * tests check button gating, the room number check and the return home when no connection exists.
 */
using UnityEngine;
using Xunit;
using PhotonStandIn = Photon.PhotonStandIn;

/// <summary>The online duel. The stand-in plays the Photon cloud, the host the second player.</summary>
public class OnlineTests : World
{
	/// <summary>
	/// Assigned by the lobby scene builder every time it runs, so they point at the objects of the
	/// latest lobby load.
	/// </summary>
	GameObject create, join;
	UILabel createDetail, joinDetail, message;
	UIInput number;

	void Lobby()
	{
		new creatNewGame().p1Set();
		PlayerPrefs.SetString("playerName", "Ada");
		PlayerPrefs.SetInt("p1_lv", 3);
		Scenes.Register();
		// The networked hero: mission/p1 with a PhotonView, spawned by its own Resources name.
		Engine.Prefab("p1Net", () =>
		{
			// The mission hero prefab is reused: the PhotonView lets the duel own or copy it, and
			// PlayerNetWorking gets its particle children, with s2_2 nested under s2.
			GameObject p = Spawn("mission/p1");
			p.name = "p1Net";
			p.AddComponent<PhotonView>();
			PlayerNetWorking net = p.AddComponent<PlayerNetWorking>();
			net.s1 = Particle("s1", p);
			net.s2 = Particle("s2", p);
			net.s2_2 = Particle("s2_2", net.s2);
			return p;
		});
		// The lobby: connect, leave and getOut objects, plus create and join buttons whose detail
		// labels show the connection state.
		Engine.Scene("mission_Networking", () =>
		{
			Scenes.Add<connectNetworking>("connect");
			Scenes.Add<disconnectNetworking>("leave");
			Scenes.Add<disconnectGetOut>("getOut");
			CreateRoom c = Button<CreateRoom>("create");
			c.connectDetail = createDetail = Scenes.Add<UILabel>("createDetail");
			JoinRoom j = Button<JoinRoom>("join");
			j.connectDetail = joinDetail = Scenes.Add<UILabel>("joinDetail");
			j.messageLabel = message = Scenes.Add<UILabel>("message");
			j.keyInRoomNumber = number = Scenes.Add<UIInput>("number");
			create = c.gameObject;
			join = j.gameObject;
		});
		// The duel: camera, the mission UI with the hero's buttons, the own-name label, the other
		// player's hp panel with name and level, the room label, leave, and CharacterInGame
		// holding the p1Net prefab to spawn.
		Engine.Scene("mission_NetworkingGame", () =>
		{
			GameObject cam = Scenes.Obj("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.AddComponent<cameraControl>();
			Scenes.Add<Light>("Directional light");
			GameObject root = Spawn("mission/UI Root");
			Spawn("mission/p1Button").transform.parent = root.transform;
			Scenes.Add<UILabel>("mineName", root);
			GameObject hp = Scenes.Add<UISlider>("hpPanel", root).gameObject;
			hp.AddComponent<hpPanelFixed>();
			Scenes.Add<UILabel>("otherName", hp);
			Scenes.Add<UILabel>("level", hp);
			Scenes.Add<UILabel>("room", root).gameObject.AddComponent<displayRoomNumber>();
			Scenes.Add<disconnectNetworking>("leave", root);
			Scenes.Add<CharacterInGame>("character").p1 = (GameObject)Resources.Load("p1Net");
		});
		Engine.LoadLevel("mission_Networking");
	}

	/// <summary>
	/// Clones a Resources object at the origin with no rotation.
	/// </summary>
	static GameObject Spawn(string path) { return (GameObject)Object.Instantiate(Resources.Load(path), Vector3.zero, Quaternion.identity); }

	static GameObject Particle(string name, GameObject parent)
	{
		ParticleSystem p = Scenes.Add<ParticleSystem>(name, parent);
		// Emission starts off, so Emits reports only what the networking code turned on.
		p.enableEmission = false;
		return p.gameObject;
	}

	static T Button<T>(string name) where T : Component, new()
	{
		// A button is a UISprite with a BoxCollider2D because Looks reads both to tell whether it
		// is usable and greyed.
		GameObject b = Scenes.Add<UISprite>(name).gameObject;
		b.AddComponent<BoxCollider2D>();
		return b.AddComponent<T>();
	}

	static string Looks(GameObject button, UILabel detail)
	{
		// Packs a button's state into one string: detail text, on or off for the collider, grey or
		// white for the sprite. Any colour other than exact grey reads as white.
		return detail.text + (button.GetComponent<BoxCollider2D>().enabled ? " on " : " off ") + (button.GetComponent<UISprite>().color == Color.gray ? "grey" : "white");
	}

	static GameObject Ui(string path) { return GameObject.Find("/UI Root/" + path); }

	static bool Emits(GameObject go) { return go.GetComponent<ParticleSystem>().enableEmission; }

	// Ada connects and makes a room; the duel loads and spawns her hero.
	p1Control InRoom()
	{
		Lobby();
		Click(GameObject.Find("connect"));
		// Three frames let the connection finish before create is pressed; one more loads the duel
		// and spawns the hero.
		Engine.Frames(3);
		Click(create);
		Engine.Frame();
		return GameObject.Find("p1").GetComponent<p1Control>();
	}

	// Ada's hero as the other player's client shows it: a copy of her view that she does not own.
	static GameObject Seen(p1Control hero)
	{
		PhotonView view = hero.GetComponent<PhotonView>();
		// The copy starts at x 10 so its movement toward the streamed position can be measured;
		// one frame lets its scripts start.
		GameObject seen = PhotonStandIn.Copy("p1Net", new Vector3(10, 0, 0), view.owner, view.viewID, false);
		Engine.Frame();
		return seen;
	}

	[Fact]
	public void TwoPlayersMeetInARoomAndDuel()
	{
		p1Control hero = InRoom();
		// The created room has a six-digit numeric name and room for two players.
		Assert.Matches("^[0-9]{6}$", PhotonNetwork.room.name);
		Assert.Equal(2, PhotonNetwork.room.maxPlayers);
		Assert.Equal("mission_NetworkingGame", Application.loadedLevelName);
		Assert.True(hero.GetComponent<PhotonView>().isMine);
		Assert.Equal("Ada", Ui("mineName").GetComponent<UILabel>().text);

		Engine.Frames(5);
		// After Bob joins, the room label shows the room name, and the copy is named after its
		// owner plus the view id and has no p1Control.
		PhotonPlayer bob = PhotonStandIn.AddPlayer("Bob");
		GameObject seen = Seen(hero);
		Assert.Equal("房號：" + PhotonNetwork.room.name, Ui("room").GetComponent<UILabel>().text);
		Assert.Null(seen.GetComponent<p1Control>());
		Assert.Equal("Ada" + hero.GetComponent<PhotonView>().viewID, seen.name);
		// 85 damage halves the hp slider the copy drives, so the hero's full hp is 170 here.
		gameControl.hurt = 85;
		Engine.Frames(2);
		Assert.Equal("Ada", Ui("hpPanel/otherName").GetComponent<UILabel>().text);
		Assert.Equal("Lv.3", Ui("hpPanel/level").GetComponent<UILabel>().text);
		Assert.Equal(0.5f, Ui("hpPanel").GetComponent<UISlider>().value);
		// From x 10 the copy moves toward the hero's 0: 8.1 two frames on, there within 3 seconds.
		Assert.Equal(8.1f, seen.transform.position.x, 3);
		Engine.Seconds(3);
		Assert.Equal(0f, seen.transform.position.x, 2);
		Click(Ui("p1Button/p1_skill_1"));
		Engine.Frames(2);
		// A skill pressed locally turns on the same particle on the copy.
		Assert.True(Emits(seen.GetComponent<PlayerNetWorking>().s1));

		// A hit on the other player is sent once as damage to their side.
		Engine.Frames(25);
		Click(Ui("p1Button/p1_attack"));
		Engine.Frame();
		// The attack trigger is given the copy's collider by hand in place of a physics contact.
		GameObject.Find("p1/atkTri").SendMessage("OnTriggerStay", seen.GetComponent<Collider>());
		Engine.Frame();
		// The hit shows as 7.5 in gameControl.hurt for one frame with networkingHurt cleared, and
		// hurt is back to 0 the next frame.
		Assert.Equal(7.5f, gameControl.hurt);
		Assert.Equal(0f, PlayerNetWorking.networkingHurt);
		Engine.Frame();
		Assert.Equal(0f, gameControl.hurt);

		// A lethal hit on the local hero destroys the copy and the own-name label; once Bob
		// leaves, the hp panel is moved to x 1000.
		gameControl.hurt = 500;
		Engine.Frame();
		Assert.True(seen == null);
		Assert.Null(Ui("mineName"));
		PhotonStandIn.RemovePlayer(bob);
		Assert.Equal(1000f, Ui("hpPanel").transform.position.x);

		// leave disconnects and returns to the lobby within two frames.
		Click(Ui("leave"));
		Engine.Frames(2);
		Assert.Equal("mission_Networking", Application.loadedLevelName);
		Assert.False(PhotonNetwork.connected);
	}

	[Fact]
	public void InTheDuelALevelUpShowsItsTipAndAPowerHitItsEffect()
	{
		p1Control hero = InRoom();
		GameObject seen = Seen(hero), tip = GameObject.Find("UI Root").GetComponent<gameControl>().lvupTip;
		// 25 exp on level 3 is exactly that level's need, so one level up to 4, and in the duel
		// the tip shows.
		gameControl.expTemp = 25;
		Engine.Frames(2);
		Assert.Equal(4, PlayerPrefs.GetInt("p1_lv"));
		Assert.True(tip.activeSelf);
		// The tip is hidden again within 3.6 seconds.
		Engine.Seconds(3.6f);
		Assert.False(tip.activeSelf);

		// With superMuscle the hit spawns atkHit2 and turns the attack trigger off at once.
		hero.superMuscle = true;
		Click(Ui("p1Button/p1_attack"));
		Engine.Frame();
		GameObject.Find("p1/atkTri").SendMessage("OnTriggerStay", seen.GetComponent<Collider>());
		Assert.NotNull(GameObject.Find("atkHit2(Clone)"));
		Assert.False(p1Control.atkTriON);
	}

	[Fact]
	public void TheStreamCarriesEachFieldToItsPlace()
	{
		p1Control hero = InRoom();
		GameObject seen = Seen(hero);
		// A move to the right then release is streamed as a facing of 90 degrees.
		EasyJoystick.Move(new Vector2(1, 0));
		EasyJoystick.Release();
		Click(Ui("p1Button/p1_skill_2"));
		Engine.Frames(2);
		PlayerNetWorking net = seen.GetComponent<PlayerNetWorking>();
		Assert.Equal(90f, seen.transform.eulerAngles.y, 2);
		Assert.True(seen.GetComponent<Animation>().IsPlaying("p1Skill2"));
		// Skill 2 turns on s2 and its child s2_2 but not s1, and the copy spawns no skillSmoke.
		Assert.True(Emits(net.s2) && Emits(net.s2_2));
		Assert.False(Emits(net.s1));
		Assert.Null(GameObject.Find("skillSmoke(Clone)"));
	}

	[Fact]
	public void TheLobbyGatesTheButtonsAndChecksTheRoomNumber()
	{
		Lobby();
		// Room 654321 already exists, so the join path has a room to find.
		PhotonStandIn.OpenRoom("654321", "Bob");
		GameObject connect = GameObject.Find("connect");
		Engine.Frame();
		// Before connecting, both buttons are off and grey.
		Assert.Equal("連接中... off grey", Looks(create, createDetail));
		Assert.Equal("連接中... off grey", Looks(join, joinDetail));
		// Two clicks and two frames still leave the lobby connecting; a third click and one frame
		// reach ready, with both buttons on and white.
		Click(connect);
		Click(connect);
		Engine.Frames(2);
		Assert.Equal("連接中... off grey", Looks(join, joinDetail));
		Click(connect);
		Engine.Frame();
		Assert.Equal("就緒 on white", Looks(create, createDetail));
		Assert.Equal("就緒 on white", Looks(join, joinDetail));

		Click(join);
		// An empty number only gives the prompt.
		Assert.Equal("請輸入房間號碼。", message.text);
		// Five digits clear the message but stay in the lobby; six digits join the room and load
		// the duel, where the room label is off for the joiner.
		number.value = "65432";
		Click(join);
		Engine.Frames(2);
		Assert.Equal("", message.text);
		Assert.Equal("mission_Networking", Application.loadedLevelName);
		number.value = "654321";
		Click(join);
		Engine.Frames(2);
		Assert.Equal("mission_NetworkingGame", Application.loadedLevelName);
		Assert.Equal("654321", PhotonNetwork.room.name);
		Assert.False(Ui("room").GetComponent<UILabel>().enabled);
	}

	[Fact]
	public void WithoutAConnectionThePlayerIsSentBack()
	{
		Lobby();
		// A duel scene with only CharacterInGame and no connection spawns no hero and sends the
		// player back to the lobby within two frames.
		Engine.Scene("mission_NetworkingGame", () => Scenes.Add<CharacterInGame>("character").p1 = (GameObject)Resources.Load("p1Net"));
		Engine.LoadLevel("mission_NetworkingGame");
		Assert.Null(GameObject.Find("p1"));
		Engine.Frames(2);
		Assert.Equal("mission_Networking", Application.loadedLevelName);

		Click(GameObject.Find("connect"));
		Engine.Frames(2);
		// reconnectNetworking added while disconnected sends the player home and records
		// failedToConnect 1.
		Scenes.Add<reconnectNetworking>("reconnect");
		Assert.False(PhotonNetwork.connected);
		Engine.Frames(2);
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("failedToConnect"));

		PlayerPrefs.SetInt("failedToConnect", 0);
		Engine.LoadLevel("mission_Networking");
		// getOut does the same on a failed connection message.
		GameObject.Find("getOut").SendMessage("OnFailedToConnectToPhoton");
		Engine.Frames(2);
		Assert.Equal("home", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("failedToConnect"));
	}
}
