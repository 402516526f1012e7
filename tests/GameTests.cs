// Tests through the scenes as the start builds them: what a player does, then the rules it rests on.
// The engine stand-in is static, so the tests run one at a time, each from empty PlayerPrefs.
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts with PlayerPrefs emptied and
	/// its file rewritten.
	/// </summary>
	public GameTests()
	{
		Engine.Scenes = Scenes.BuildOrder;
		PlayerPrefs.DeleteAll();
	}

	static string Scene => Engine.Scenes[Application.loadedLevel].name;
	static bool Shown(string name) => GameObject.Find(name) != null;
	static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
	static int Stored(string key) => PlayerPrefs.GetInt(key);
	/// <summary>
	/// Engine.Begin clears the log, so this counts ads since the test's latest start.
	/// </summary>
	static int Ads => Engine.Log.Count(l => l == "ad: interstitial");
	static Transform Stick => Object.FindObjectOfType<StickController>().transform;
	static Transform Player => Object.FindObjectOfType<PlayerController>().transform;
	static Transform NextStand => Object.FindObjectOfType<StandSpawner>().nextStand.transform;
	static void Press() => GameObject.Find("Touch").SendMessage("OnMouseDown");
	static void Release() => GameObject.Find("Touch").SendMessage("OnMouseUp");

	static void Wait(float seconds)
	{
		// Same clock as the example: 60 frames per second of game time, rounded to whole frames.
		for (int i = 0; i < System.Math.Round(seconds * 60); i++) Engine.Frame(1f / 60);
	}

	static void ToTitle()
	{
		// With splash stored the consent is skipped, and 4.1 s reaches Title, as the first test
		// shows.
		PlayerPrefs.SetInt("splash", 1);
		Engine.Begin();
		Wait(4.1f);
	}

	static void ToGame()
	{
		ToTitle();
		Engine.Click("Play");
		Wait(0.6f);
	}

	// Holds until the stick's tip is that far into the next stand (0 its left edge, 1 its right), then lets the turn play out.
	static void Turn(float into)
	{
		// Stand width is localScale.x since the collider is 1 wide: into 0.5 aims at the centre,
		// 1.5 at half a width past the right edge, -1 one width short of the left edge.
		float tip = NextStand.position.x + (into - 0.5f) * NextStand.localScale.x;
		Press();
		while (Stick.parent.position.x + Stick.localScale.y < tip) Engine.Frame(1f / 60);
		// The tip is the rotator's x plus the stick's length; a target already within reach
		// releases at once.
		Release();
		Wait(2.5f);
	}

	[Fact]
	public void ConsentShowsAfterFourSecondsUntilAccepted()
	{
		Engine.Begin();
		Wait(4.1f);
		Assert.True(Shown("Consent"));
		Wait(5);
		Engine.Click("Read");
		Assert.Contains("open: https://privacy.example/home", Engine.Log);
		// Quit only sets HasQuit; frames and clicks go on, so Continue still runs.
		Engine.Click("Quit");
		Assert.True(Engine.HasQuit);
		Engine.Click("Continue");
		Assert.Equal(("Title", 1), (Scene, Stored("splash")));

		Engine.Begin();
		Wait(4.1f);
		Assert.Equal("Title", Scene);
	}

	[Fact]
	public void EachStartReplacesTheFiveRemindersRotatingAllThreeMessages()
	{
		Engine.Begin();
		Wait(3);
		NotificationParams[] first = NotificationManager.Pending.ToArray();
		Assert.Equal(new double[] { 24, 48, 72, 96, 120 }, first.Select(n => n.Delay.TotalHours));
		Assert.Single(first.Select(n => n.Title).Distinct());
		Assert.Equal(3, first.Select(n => n.Message).Distinct().Count());
		// Five reminders a day apart over three messages: the fourth and fifth repeat the first
		// two.
		Assert.Equal(new[] { first[0].Message, first[1].Message }, new[] { first[3].Message, first[4].Message });

		Engine.Begin();
		Wait(3);
		Assert.Equal(5, NotificationManager.Pending.Count);
		// The second start holds five again, not ten, and begins where the first left off, with
		// its third message.
		Assert.Equal(first[2].Message, NotificationManager.Pending[0].Message);
	}

	[Fact]
	public void TitleStoresDefaultsSwitchesSoundOffAndPlays()
	{
		ToTitle();
		Assert.Equal((1, "Points :  10"), (Stored("char"), TextOf("Points")));
		Assert.False(Shown("SoundOff"));
		Engine.Click("SoundOn");
		Assert.Equal((false, true), (Shown("SoundOn"), Shown("SoundOff")));
		Engine.Click("Exit");
		Engine.Click("No");
		Assert.False(Shown("ExitPanel"));
		Engine.Click("Exit");
		Engine.Click("Yes");
		Assert.True(Engine.HasQuit);

		Engine.Click("Play");
		Assert.Equal("Game", Scene);
		Wait(0.6f);
		Turn(-1);
		// With sound off, a whole miss logs no sound line.
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("sound"));
	}

	[Fact]
	public void TheSecondCharacterIsBoughtOnceAndHighlighted()
	{
		ToTitle();
		PlayerPrefs.SetInt("BestScore", 620);
		PlayerPrefs.SetInt("BestScore2", 620);
		Engine.Click("Characters");
		Wait(0.1f);
		Assert.False(Engine.Click("Character3"));
		Assert.True(Engine.Click("Character2"));
		Engine.Click("Character2");
		Wait(0.1f);
		// Character2 costs 500 of the 620 points, once: the second click charges nothing, and both
		// keys drop to 120.
		Assert.Equal((120, 120, "Points :  120"), (Stored("BestScore"), Stored("BestScore2"), TextOf("Points")));
		Assert.Equal("highlighted", GameObject.Find("Character2").GetComponent<Image>().sprite.name);

		Engine.Click("Next");
		Assert.Equal(("Game", 2), (Scene, Stored("char")));
	}

	[Fact]
	public void ALandingScoresAndMovesTheStandsForTheChosenCharacter()
	{
		PlayerPrefs.SetInt("char", 2);
		ToGame();
		Transform reached = NextStand;
		Turn(0.5f);
		Assert.Equal(1, GameManager.GetInstance().score);
		Assert.Equal("Character2", Player.gameObject.name);
		// After a centre landing the rotator stands at the reached stand's right edge.
		Assert.Equal(Stick.parent.position.x, reached.position.x + reached.localScale.x / 2, 4);
		Assert.NotEqual(reached, NextStand);
		// The new stand's left edge lies between the rotator and the screen's right edge, 2.8125,
		// less its width.
		Assert.InRange(NextStand.position.x - NextStand.localScale.x / 2, Stick.parent.position.x, 5 * 9f / 16 - NextStand.localScale.x);
		Assert.Equal(new[] { "sound: clickSound", "sound: growSound", "sound stops: growSound", "sound: landingSound", "sound: scoreSound" },
			Engine.Log.Where(l => l.StartsWith("sound")));
		float x = NextStand.position.x;
		NextStand.GetComponent<Stand>().MoveDistance(1);
		Wait(0.6f);
		Assert.Equal(x - 1, NextStand.position.x, 4);
	}

	[Fact]
	public void AMissDropsThePlayerStoresTheScoreAndShowsAnAdEveryOtherLoss()
	{
		ToGame();
		Turn(0.5f);
		float standing = Player.position.y;
		// 1.5 overshoots by half a width, so the player falls and the rotator ends at -180.
		Turn(1.5f);
		Assert.True(Player.position.y < standing);
		Assert.Equal(-180, Object.FindObjectOfType<Rotator>().transform.eulerAngles.z);
		// BestScore takes the score of 1; BestScore2 goes from the default 10 to 11.
		Assert.Equal((1, 11), (Stored("BestScore"), Stored("BestScore2")));
		Assert.Equal("Score : 1\nBest : 1", TextOf("Score"));
		Assert.Contains("sound: deadSound", Engine.Log);
		Assert.Equal(1, Ads);

		Engine.Click("Restart");
		Wait(0.6f);
		Turn(-1);
		Assert.True(Shown("GameOverPanel"));
		// The second loss shows the panel but no ad, so ads come on every other loss.
		Assert.Equal(1, Ads);
	}

	[Fact]
	public void TheGameOverPanelContinuesOnceRestartsAndGoesHome()
	{
		ToGame();
		Vector3 start = Player.position;
		Turn(0.5f);
		Turn(-1);
		Engine.Click("Continue");
		Wait(0.1f);
		// Continue hides the panel and puts the player back where it started.
		Assert.Equal((false, start.x, start.y), (Shown("GameOverPanel"), Player.position.x, Player.position.y));
		Turn(-1);
		// A second miss gets no Continue button and adds no more points.
		Assert.Equal((true, false, 11), (Shown("GameOverPanel"), Shown("Continue"), Stored("BestScore2")));

		Engine.Click("Restart");
		Wait(0.6f);
		Assert.Equal(("Game", false), (Scene, Shown("GameOverPanel")));
		Turn(0.5f);
		Turn(-1);
		Engine.Click("Home");
		Assert.Equal(("Title", 0), (Scene, GameManager.GetInstance().score));
	}

	[Fact]
	public void PauseFreezesTheStickAndTweensAndResumeLetsInputBackAfterAFifthOfASecond()
	{
		ToGame();
		Press();
		Wait(0.5f);
		Engine.Click("Pause");
		float grown = Stick.localScale.y;
		Wait(1);
		// Frames scale deltaTime by Time.timeScale; while paused the stick does not grow.
		Assert.Equal(grown, Stick.localScale.y);

		Engine.Click("Resume");
		Wait(0.1f);
		Release();
		// A release 0.1 s after Resume is ignored: no turn starts.
		Assert.False(Object.FindObjectOfType<Rotator>().isRotating);
		Wait(0.15f);
		Release();
		Wait(0.1f);
		Engine.Click("Pause");
		float angle = Object.FindObjectOfType<Rotator>().transform.eulerAngles.z;
		Wait(1);
		Assert.Equal(angle, Object.FindObjectOfType<Rotator>().transform.eulerAngles.z);
		// Paused part way through the quarter turn from 0 to -90.
		Assert.InRange(angle, -89, -1);

		Rotator paused = Object.FindObjectOfType<Rotator>();
		Engine.Click("Retry");
		// Retry resets timeScale to 1 and reloads Game with a new Rotator at once.
		Assert.Equal((1f, "Game"), (Time.timeScale, Scene));
		Assert.NotEqual(paused, Object.FindObjectOfType<Rotator>());

		Wait(0.6f);
		Turn(0.5f);
		Turn(-1);
		Engine.Click("Pause");
		Engine.Click("Retry");
		Wait(0.6f);
		Press();
		Wait(0.5f);
		// After retrying from a game over, the score restarts at 0 and pressing grows the stick
		// again.
		Assert.Equal((0, true), (GameManager.GetInstance().score, Stick.localScale.y > 0));
	}

	[Fact]
	public void TheRatingDialogShowsFromTheThirdGameOverUntilRated()
	{
		ToGame();
		for (int loss = 1; loss <= 5; loss++) {
			Turn(-1);
			// The dialog shows on the third and fourth losses only.
			Assert.Equal(loss == 3 || loss == 4, Shown("RateDialog"));
			if (loss == 3) Engine.Click("Later");
			if (loss == 4) Engine.Click("Rate");
			// Later hides it for now; Rate on the fourth loss opens the store page and ends it for
			// good.
			Assert.False(loss == 3 && Shown("RateDialog"));
			Engine.Click("Restart");
			Wait(0.6f);
		}
		Assert.Contains(Engine.Log, l => l.StartsWith("open: https://play.google.com/store/apps/"));
	}

	[Fact]
	public void TheBackgroundIsTheRandomPickAndScrollingObjectsComeBack()
	{
		ToGame();
		Assert.Equal("background" + Object.FindObjectOfType<RandomBgScript>().randomIndex,
			Object.FindObjectOfType<BackgroundScaling>().GetComponent<SpriteRenderer>().sprite.name);
		Transform cloud = Object.FindObjectOfType<ScrollingObject>().transform;
		cloud.position = new Vector3(-20.5f, 0, 0);
		Wait(1);
		// A cloud moved to x = -20.5 is back between 46 and 47 within a second.
		Assert.InRange(cloud.position.x, 46, 47);
	}

	// Both bounds are strict: a player stopping exactly on either edge falls.
	[Theory]
	[InlineData(0.5f)]
	[InlineData(-0.5f)]
	public void StoppingExactlyOnAStandsEdgeIsAMiss(float halfWidthToEdge)
	{
		ToGame();
		float walkEnd = Player.position.x + Mathf.Abs(Stick.parent.position.x - Player.position.x);
		NextStand.localScale = new Vector3(1, 1, 1);
		// With width 1, an offset of 0.5 puts the stand's left edge exactly at walkEnd, and -0.5
		// its right edge.
		NextStand.position = new Vector3(walkEnd + halfWidthToEdge, NextStand.position.y, 0);
		Press();
		Release();
		Wait(2.5f);
		Assert.True(Shown("GameOverPanel"));
	}

	[Fact]
	public void AScoreBelowTheBestLeavesItAndAnUnaffordableCharacterIsNotBought()
	{
		PlayerPrefs.SetInt("BestScore", 5);
		ToGame();
		Turn(0.5f);
		Turn(-1);
		// A score of 1 under a stored best of 5 leaves 5; BestScore2 still gains the point.
		Assert.Equal((5, 11), (Stored("BestScore"), Stored("BestScore2")));

		PlayerPrefs.SetInt("BestScore2", 1000);
		Engine.Click("Home");
		Engine.Click("Characters");
		Wait(0.1f);
		Engine.Click("Character2");
		Engine.Click("Character3");
		// From 1000, Character2 costs 500, leaving 500, and Character3 is not bought, so char3
		// stays 0.
		Assert.Equal((500, 0, 3), (Stored("BestScore2"), Stored("char3"), Stored("char")));
	}
}
