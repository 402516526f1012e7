// The engine's part that Unity's scene files hold: the four scenes in build order, each creating
// and wiring its objects as the editor would. Art and sounds are blank placeholders.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Position in this array is the scene's build index: Engine.Load builds Scenes[index],
	/// Application.loadedLevel holds it, LoadLevel by name searches it, and Begin starts at 0, the
	/// Splash scene.
	/// </summary>
	public static readonly (string name, System.Action build)[] BuildOrder = {
		("Splash", SplashScene), ("Title", TitleScene), ("CharacterSelection", CharacterSelectionScene), ("Game", GameScene)
	};

	/// <summary>
	/// A component added to an active object gets Awake and OnEnable inside AddComponent, before
	/// later lines set its fields; Start waits for the first frame, after all wiring. An inactive
	/// object holds off both until shown.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static Button MakeButton(string name, GameObject parent = null, UnityAction onClick = null)
	{
		Button button = Make(name, parent).AddComponent<Button>();
		// A null action adds no listener, so such a button clicks with no effect.
		button.onClick.AddListener(onClick);
		return button;
	}

	static Text MakeText(string name, GameObject parent = null) => Make(name, parent).AddComponent<Text>();

	// As the editor sets a private [SerializeField] field.
	static void SetField(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

	// A scene listener that hides one object and shows another.
	static UnityAction Swap(Component hide, Component show) => () => {
		hide.gameObject.SetActive(false);
		show.gameObject.SetActive(true);
	};

	static void SplashScene()
	{
		// Built inactive: GameObject.Find skips it and its three buttons, so none of them can be
		// clicked until it is shown.
		GameObject consent = Make("Consent", null, false);
		Splash splash = Make("Splash").AddComponent<Splash>();
		splash.gdpr = consent;
		MakeButton("Read", consent, splash.Read);
		MakeButton("Continue", consent, splash.Continue);
		MakeButton("Quit", consent, splash.Quit);
		Make("Notifications").AddComponent<MYNotification>();
		SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
		// Every public AudioClip field gets a clip named after the field, so the log reads sound:
		// clickSound and the like.
		foreach (FieldInfo clip in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			clip.SetValue(sound, new AudioClip(clip.Name));
	}

	static void TitleScene()
	{
		// Inactive until Exit shows it; Yes and No are its children, so they hide with it.
		GameObject endPanel = Make("ExitPanel", null, false);
		TitleUI title = Make("TitleUI").AddComponent<TitleUI>();
		title.endPanel = endPanel;
		title.playButton = MakeButton("Play");
		title.soundOn = MakeButton("SoundOn");
		title.soundOff = MakeButton("SoundOff");
		// Each sound button hides itself and shows the other, so a click on the shown one swaps
		// the pair.
		title.soundOn.onClick.AddListener(Swap(title.soundOn, title.soundOff));
		title.soundOff.onClick.AddListener(Swap(title.soundOff, title.soundOn));
		title.pointsText = MakeText("Points");
		MakeButton("Characters", null, title.playerSelection);
		MakeButton("Exit", null, () => endPanel.SetActive(true));
		MakeButton("Yes", endPanel, title.Yes);
		MakeButton("No", endPanel, title.No);
	}

	static void CharacterSelectionScene()
	{
		CharacterSelection selection = Make("CharacterSelection").AddComponent<CharacterSelection>();
		Button[] buttons = {
			MakeButton("Character1", null, selection.SelectionBtnFunc),
			MakeButton("Character2", null, selection.SelectionBtnFunc2),
			MakeButton("Character3", null, selection.SelectionBtnFunc3)
		};
		foreach (Button button in buttons) button.gameObject.AddComponent<Image>();
		// The second and third start locked, and Engine.Click refuses a button that is not
		// interactable.
		buttons[1].interactable = buttons[2].interactable = false;
		SetField(selection, "selectionBtn", buttons);
		SetField(selection, "selectionSprite", new[] { new Sprite("plain"), new Sprite("highlighted") });
		selection.pointsText = MakeText("Points");
		MakeButton("Next", null, selection.Next);
	}

	static void GameScene()
	{
		Camera camera = Make("Main Camera").AddComponent<Camera>();
		camera.orthographicSize = 5;
		// Spawn puts the screen's right edge at orthographicSize times aspect, 5 × 9/16 = 2.8125,
		// the bound the tests also use.
		camera.aspect = 9f / 16;

		Make("RandomBg").AddComponent<RandomBgScript>();
		GameObject background = Make("Background");
		background.AddComponent<SpriteRenderer>();
		BackgroundScaling scaling = background.AddComponent<BackgroundScaling>();
		scaling.background = background;
		// Eight sprites named background0 to background7; a test matches the renderer's sprite to
		// background plus RandomBgScript's randomIndex.
		scaling.backgrounds = Enumerable.Range(0, 8).Select(i => new Sprite("background" + i)).ToList();
		GameObject cloud = Make("Cloud");
		cloud.transform.position = new Vector3(10, 0, 0);
		cloud.AddComponent<Rigidbody2D>();
		cloud.AddComponent<ScrollingObject>();

		// The stand prefab, an asset rather than a scene object.
		GameObject stand = Make("Stand", null, false);
		stand.transform.position = new Vector3(0, -3, 0);
		stand.AddComponent<BoxCollider2D>();
		stand.AddComponent<Stand>();

		Rotator rotator = Make("Rotator").AddComponent<Rotator>();
		rotator.transform.position = new Vector3(0, -2.5f, 0);
		rotator.stand = stand;
		// A child of the rotator: its world position turns with the rotator's z angle, so the
		// stick falls as the rotator turns.
		GameObject stickObject = Make("Stick", rotator.gameObject);
		stickObject.AddComponent<BoxCollider2D>();
		StickController stick = stickObject.AddComponent<StickController>();
		stick.rotator = rotator;

		StandSpawner spawner = Make("StandSpawner").AddComponent<StandSpawner>();
		spawner.standPrefab = stand;
		spawner.rotator = rotator;

		GameUI gameUI = Make("GameUI").AddComponent<GameUI>();
		GameObject panel = gameUI.gameOverPanel = Make("GameOverPanel", null, false);
		gameUI.scoreText = MakeText("Score", panel);

		GameObject[] characters = new GameObject[3];
		// All three start inactive at (0, -2); FindObjectOfType then sees only the one that gets
		// activated, which the tests find is the one stored in char.
		for (int i = 0; i < 3; i++) {
			characters[i] = Make("Character" + (i + 1), null, false);
			characters[i].transform.position = new Vector3(0, -2, 0);
			characters[i].AddComponent<Animator>();
			PlayerController player = characters[i].AddComponent<PlayerController>();
			player.rotator = rotator;
			player.stick = stick;
			player.standSpawner = spawner;
			player.gameUI = gameUI;
		}
		rotator.charcter = characters;
		Make("PlayerSelection").AddComponent<PlayerSelectionGamePlay>().players = characters;
		// Touch takes the OnMouseDown and OnMouseUp messages that press and release send.
		OnClick touch = Make("Touch").AddComponent<OnClick>();
		touch.stick = stick;
		touch.rotator = rotator;
		touch.charcter = characters;

		// Continue sits on the hidden panel, so its Awake and OnEnable wait until the panel is
		// shown.
		Continue continuePanel = panel.AddComponent<Continue>();
		SetField(continuePanel, "gameOverPanel", panel);
		continuePanel.ContinueBtn = MakeButton("Continue", panel, continuePanel.ContinueFunc).gameObject;
		MakeButton("Restart", panel, () => GameManager.GetInstance().Restart());
		// Names repeat (Continue, Home, Yes, No): GameObject.Find returns the first active match
		// in creation order, so hidden panels keep them apart.
		MakeButton("Home", panel, () => GameManager.GetInstance().Quit());

		RateScript rate = Make("RateDialog").AddComponent<RateScript>();
		MakeButton("Rate", rate.gameObject, rate.Rate_Click);
		MakeButton("Later", rate.gameObject, rate.Later_Click);

		rotator.pausePanel = Make("PausePanel", null, false);
		PausePanel pause = rotator.pausePanel.AddComponent<PausePanel>();
		MakeButton("Resume", rotator.pausePanel, pause.Resume);
		MakeButton("Retry", rotator.pausePanel, pause.Retry);
		MakeButton("Home", rotator.pausePanel, pause.Home);
		MakeButton("Pause", null, rotator.Pause);
		rotator.homePanel = Make("HomePanel", null, false);
		// A second PausePanel on the home panel: Yes goes home through it and No resumes.
		PausePanel leave = rotator.homePanel.AddComponent<PausePanel>();
		MakeButton("Yes", rotator.homePanel, leave.Home);
		MakeButton("No", rotator.homePanel, leave.Resume);
		MakeButton("HomeButton", null, rotator.Pause2);

		Make("Ads").AddComponent<GoogleMobileAdsDemoScript>();
	}
}
