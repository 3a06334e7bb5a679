/*
 * Drives the tutorial mission by clicking the teaching UI and the hero's attack and skill buttons.
 * It then checks the task label, the lock and countdown triggers, and the flags saved once the
 * mission ends. The constructor registers the scenes and creates a first player save. Start loads
 * mission_0 with optional extra objects and finds the hint and task label the tests read. Kill and
 * Skills repeat hero actions with bounded retries, so a stuck step fails an assertion instead of
 * looping forever.
 */
using UnityEngine;
using Xunit;

// The tutorial in mission_0 (example/Scenes.cs), played through the hero's buttons.
public class TutorialTests : World
{
	GameObject hint;
	UILabel task;

	public TutorialTests()
	{
		Scenes.Register();
		// p1Set runs on a fresh save object before any scene loads, so each test begins with a new
		// player.
		new GameObject("save").AddComponent<creatNewGame>().p1Set();
	}

	void Start(System.Action extra)
	{
		// extra runs while the scene is built, which lets a test add objects before the first
		// frame.
		Engine.Scene("mission_0", () => Scenes.Mission(extra));
		Engine.LoadLevel("mission_0");
		hint = Teach("teach3_skill");
		task = Teach("teach3_skill/task").GetComponent<UILabel>();
		Engine.Frame();
	}

	static GameObject Teach(string path) { return GameObject.Find("/UI Root/TeachUI(Clone)/" + path); }

	// Swings at the enemy until it falls; each swing that is on touches it.
	static void Kill()
	{
		// Two frames let a freshly called enemy appear before it is looked up.
		Engine.Frames(2);
		GameObject enemy = GameObject.Find("ai02"), swing = GameObject.Find("p1/atkTri");
		Assert.NotNull(enemy);
		// At most 20 swings, 0.3 s apart; the loop stops as soon as the enemy is destroyed.
		for (int i = 0; enemy != null && i < 20; i++)
		{
			Click(GameObject.Find("/UI Root/p1Button/p1_attack"));
			Engine.Frame();
			swing.SendMessage("OnTriggerStay", enemy.GetComponent<Collider>());
			Engine.Seconds(0.3f);
		}
		Assert.True(enemy == null);
	}

	static void Skills(int count)
	{
		// Polls every 0.5 s for up to 20 tries, clicking the skill button only when it exists,
		// until count uses have been made.
		for (int used = 0, i = 0; used < count && i < 20; i++, Engine.Seconds(0.5f))
		{
			GameObject skill = GameObject.Find("/UI Root/p1Button/p1_skill_1");
			if (skill != null) { Click(skill); used++; }
		}
		Engine.Frame();
	}

	[Fact]
	public void TheTutorialTeachesAttackThenSkillsAndEndsMissionZero()
	{
		Start(null);
		// The tutorial starts with the hero locked, and the unlock button frees it.
		Assert.True(p1Control.teachLock);
		Click(Teach("unlock"));
		Click(Teach("callEnemy"));
		Kill();
		Assert.True(hint.activeSelf);
		Click(Teach("callEnemy2"));
		Engine.Frame();
		Assert.NotNull(GameObject.Find("ai02(Clone)"));
		// The task counts only skills used after the second enemy call.
		Assert.Equal("★ 使用技能 (0/3)", task.text);
		Skills(2);
		Assert.Equal("★ 使用技能 (2/3)", task.text);
		Skills(1);
		Assert.Equal("★ 使用技能 (完成)", task.text);
		Kill();
		Engine.Frame();
		Assert.True(GameObject.Find("missionKey/missionComplete").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("stage1Key"));
		// isTeach stays 0 until the scene changes. About 5.6 s after the win the game loads
		// clearing and sets isTeach, WinOrLose and storyDialogPart, leaving storyDialogPartClose
		// at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("isTeach"));
		Engine.Seconds(5.6f);
		Engine.Frame();
		Assert.Equal("clearing", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("isTeach"));
		Assert.Equal(1, PlayerPrefs.GetInt("WinOrLose"));
		Assert.Equal(1, PlayerPrefs.GetInt("storyDialogPart"));
		Assert.Equal(0, PlayerPrefs.GetInt("storyDialogPartClose"));
	}

	[Fact]
	public void TheTaskCountsOnlyItsOwnSkillsAndEndsWithNoEnemyLeft()
	{
		// A later story part is kept; the final assert shows the tutorial does not reset it to 1.
		PlayerPrefs.SetInt("storyDialogPart", 2);
		Start(null);
		Click(Teach("unlock"));
		Click(Teach("callEnemy"));
		Kill();
		// This skill comes before the second enemy call, so the task stays at 0/3.
		Skills(1);
		Assert.Equal("★ 使用技能 (0/3)", task.text);
		Click(Teach("callEnemy2"));
		Kill();
		// One enemy falls but another named ai02 remains, so the finished task alone neither sets
		// overTeach nor completes the mission.
		Assert.NotNull(GameObject.Find("ai02"));
		Skills(3);
		Engine.Seconds(1);
		Assert.Equal("★ 使用技能 (完成)", task.text);
		Assert.Equal(0, callenemy.overTeach);
		Assert.Null(GameObject.Find("missionKey/missionComplete"));
		// Killing the last enemy ends the mission and loads clearing.
		Kill();
		Engine.Seconds(5.7f);
		Assert.Equal("clearing", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("storyDialogPart"));
		Assert.Equal(1, PlayerPrefs.GetInt("isTeach"));
	}

	[Fact]
	public void HintsLockAndCountdownFollowTheirTriggers()
	{
		readCount count = null;
		GameObject ok = null, wall = null, exit = null;
		Start(() =>
		{
			wall = Scenes.Obj("teach2Wall");
			wall.AddComponent<openTeach2>();
			exit = Scenes.Obj("exit");
			exit.AddComponent<overTeach>();
			ok = Scenes.Obj("ok", null, false);
			count = Scenes.Add<readCount>("read");
			count.gameObject.AddComponent<UILabel>();
			count.sprite = count.gameObject.AddComponent<UISprite>();
			count.sprite.alpha = 0.5f;
			count.okButton = ok;
		});
		GameObject hero = GameObject.Find("p1"), enemy = Scenes.Obj("enemy");
		Vector3 at = hero.transform.position;
		// The attack hint appears only when the hero, not another object, hits the wall.
		Assert.Null(Teach("teach2_attack"));
		wall.SendMessage("OnCollisionEnter", new Collision(enemy));
		Assert.Null(Teach("teach2_attack"));
		wall.SendMessage("OnCollisionEnter", new Collision(hero));
		Assert.NotNull(Teach("teach2_attack"));

		// A plain lock clears teachLock. A lock with moveLock set freezes both moving and
		// attacking, so position and hitRate stay unchanged until unlock is clicked.
		Click(Scenes.Add<teachLock>("lock").gameObject);
		Assert.False(p1Control.teachLock);
		teachLock lockOn = Scenes.Add<teachLock>("lock");
		lockOn.moveLock = true;
		Click(lockOn.gameObject);
		EasyJoystick.Move(new Vector2(0, 1));
		Click(GameObject.Find("/UI Root/p1Button/p1_attack"));
		Assert.Equal(at, hero.transform.position);
		Assert.Equal(0f, PlayerPrefs.GetFloat("hitRate"));
		Click(Teach("unlock"));
		EasyJoystick.Move(new Vector2(0, 1));
		Assert.NotEqual(at, hero.transform.position);

		Engine.Seconds(3);
		// The countdown holds at 3 while the sprite is half transparent. One frame after the
		// sprite reaches full alpha it reads 2, and about 2 s later the ok button shows and the
		// counter destroys itself.
		Assert.Equal("3", count.GetComponent<UILabel>().text);
		count.sprite.alpha = 1;
		Engine.Frame();
		Assert.Equal("2", count.GetComponent<UILabel>().text);
		Engine.Seconds(1.9f);
		Assert.False(ok.activeSelf);
		Engine.Seconds(0.12f);
		Assert.True(ok.activeSelf);
		Assert.True(count == null);

		// Only the hero reaching the exit completes the mission; the enemy leaves overTeach at 0.
		exit.SendMessage("OnCollisionEnter", new Collision(enemy));
		Assert.Equal(0, callenemy.overTeach);
		exit.SendMessage("OnCollisionEnter", new Collision(hero));
		Engine.Frame();
		Assert.True(GameObject.Find("missionKey/missionComplete").activeSelf);
	}
}
