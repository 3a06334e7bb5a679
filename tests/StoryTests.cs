/*
 * Plays the home scene's opening story and the chapter endings through hand-built scenes. Home
 * wires a UITween, the HomeStory dialog, firstHome and its FirstAfter button from inactive
 * placeholders made by Off. Mission builds a bare mission scene with a missionKey and a locked
 * door. The first test follows the timed reveal and the ten dialog pages. The second clears two
 * missions and checks that each return home advances storyDialogPart and shows that chapter's
 * ending.
 */
using UnityEngine;
using Xunit;

public class StoryTests : World
{
	UITween ui;
	HomeStory story;
	firstHome first;

	/// <summary>
	/// Objects start inactive so the tests can assert exactly when the story code shows them.
	/// </summary>
	static GameObject Off(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	void Home()
	{
		Engine.Scene("home", () =>
		{
			ui = Make<UITween>("UITween");
			// t1 and t2 feed the reveal timings asserted in the first test.
			ui.t1 = 1;
			ui.t2 = 2;
			ui.uiTop = Off("top");
			ui.uiBottom = Off("bottom");
			// One object stands in for the first three buttons.
			ui.uiButton1 = ui.uiButton2 = ui.uiButton3 = Off("button");
			ui.uiButton4 = Off("button4");
			ui.buttonBlock = new GameObject("block");
			ui.storyNPC = Off("elder");
			story = Make<HomeStory>("storyDialog");
			// The dialog box and the story component share one object, so destroying the story
			// also removes the dialog.
			ui.storyDialog = story.storyBox = story.gameObject;
			story.gameObject.SetActive(false);
			story.storyLabel = Make<UILabel>("label", story.gameObject);
			story.storyLabelEffect = story.storyLabel.gameObject.AddComponent<TypewriterEffect>();
			story.blackCurtain = Make<UIPlayTween>("curtain");
			story.blackCurtain.tweenTarget = Off("black");
			story.storyNPC = story.storyNPC2 = Make<UIPlayTween>("elderOut");
			first = Make<firstHome>("firstHome");
			first.map = Off("map");
			first.storyLabel_teachEnd = Off("teachEnd");
			first.storyLabel_1End = Off("end1");
			first.storyLabel_2End = Off("end2");
			first.camParticle1 = Off("particle1");
			first.camParticle2 = Off("particle2");
			FirstAfter ok = Make<FirstAfter>("ok", first.storyLabel_teachEnd);
			ok.camParticle1 = first.camParticle1;
			ok.camParticle2 = first.camParticle2;
		});
	}

	[Fact]
	public void TheElderTellsTheFirstChapterPageByPage()
	{
		Home();
		PlayerPrefs.SetString("playerName", "Ada");
		Engine.LoadLevel("home");
		// Loading home with no firstHome key sets it to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("firstHome"));
		Click(GameObject.Find("teachEnd/ok"));
		Assert.True(first.camParticle1.activeSelf && first.camParticle2.activeSelf);

		// Times add up from the click: at 1.5 s top and bottom show, at 2.5 s the fourth button,
		// at 5.25 s the elder, and at 5.75 s the dialog, by which point the block has been
		// destroyed.
		Engine.Seconds(1.5f);
		Assert.True(ui.uiTop.activeSelf && ui.uiBottom.activeSelf && !ui.uiButton4.activeSelf);
		Engine.Seconds(1);
		Assert.True(ui.uiButton4.activeSelf && !ui.storyNPC.activeSelf);
		Engine.Seconds(2.75f);
		Assert.True(ui.storyNPC.activeSelf && !story.gameObject.activeSelf);
		Engine.Seconds(0.5f);
		Assert.True(story.gameObject.activeSelf && ui.buttonBlock == null);

		string page = story.storyLabel.text;
		Assert.Contains("Ada", page);
		// A click while the page is still being typed leaves the text unchanged; after 5 s each
		// click turns to a new page.
		Click(story.gameObject);
		Assert.Equal(page, story.storyLabel.text);
		// Nine turns after the first page make ten pages, and the last one holds the phrase
		// checked below.
		for (int i = 0; i < 9; i++)
		{
			Engine.Seconds(5);
			Click(story.gameObject);
			Assert.NotEqual(page, story.storyLabel.text);
			page = story.storyLabel.text;
		}
		Assert.Contains("傳授之地", page);
		Engine.Seconds(5);
		// A click on the last page closes the chapter: the curtain shows, the elder tween plays
		// forward, and 0.6 s later the story object is gone.
		Click(story.gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("storyDialogPartClose"));
		Assert.True(story.blackCurtain.tweenTarget.activeSelf && story.storyNPC.forward);
		Engine.Seconds(0.6f);
		Assert.True(story == null);

		Engine.LoadLevel("home");
		Engine.Frame();
		// With the chapter closed, a later home load shows the map and hides firstHome instead of
		// replaying the story.
		Assert.True(story == null && first.map.activeSelf && !first.gameObject.activeSelf);
	}

	/// <summary>
	/// Builds what the mission code looks up by name: an audio source on UI Root, the outcome
	/// panels and stageEvent/Door_lock.
	/// </summary>
	static void Mission()
	{
		new GameObject("UI Root").AddComponent<AudioSource>();
		missionKey k = Make<missionKey>("missionKey");
		k.missionComplete = Off("missionComplete");
		k.missionFailed = Off("missionFailed");
		k.outRoom = Off("outRoom");
		new GameObject("Door_lock").transform.parent = new GameObject("stageEvent").transform;
	}

	/// <summary>
	/// needKey is the key count the mission asks for. Reaching it raises key by one and sets mCall
	/// to 15 within one frame, and going two over it shows missionComplete.
	/// </summary>
	static void Clear(string mission, int needKey)
	{
		Engine.LoadLevel(mission);
		gameControl.key = needKey;
		Engine.Frame();
		Assert.True(gameControl.key == needKey + 1 && musicControl.mCall == 15);
		gameControl.key = needKey + 2;
		Engine.Frame();
		Assert.True(GameObject.Find("missionComplete").activeSelf);
	}

	[Fact]
	public void EachChapterMissionOpensTheNextChapterAtHome()
	{
		Home();
		Engine.Scene("mission_1_4", Mission);
		Engine.Scene("mission_2_3", Mission);
		// Marks the opening chapter as seen and closed, so home goes straight to the chapter
		// endings.
		PlayerPrefs.SetInt("firstHome", 1);
		PlayerPrefs.SetInt("storyDialogPart", 1);
		PlayerPrefs.SetInt("storyDialogPartClose", 1);

		Clear("mission_1_4", 4);
		// Clearing mission_1_4 destroys the locked door.
		Assert.Null(GameObject.Find("/stageEvent/Door_lock"));
		Engine.LoadLevel("home");
		// After 6 s at home the first ending shows and storyDialogPart moves from 1 to 2; the
		// second mission later moves it to 3.
		Engine.Seconds(6);
		Assert.True(first.storyLabel_1End.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("storyDialogPart"));
		Assert.StartsWith("剛剛一陣", story.storyLabel.text);

		Clear("mission_2_3", 10);
		Assert.Equal(1, PlayerPrefs.GetInt("stage3Key"));
		Engine.LoadLevel("home");
		Engine.Seconds(6);
		Assert.True(first.storyLabel_2End.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("storyDialogPart"));
		Assert.StartsWith("剛剛[FF0000]禁忌森林", story.storyLabel.text);

		Engine.LoadLevel("home");
		Assert.True(first.map.activeSelf);
	}
}
