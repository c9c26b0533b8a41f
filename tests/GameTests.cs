using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scenes are built by the example, as the game runs them; each test starts from an empty scene.
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before each one; a SoundController
	/// kept from an earlier test would make the new scene's copy destroy itself and carry old clips
	/// and state in.
	/// </summary>
	public GameTests()
	{
		var kept = Object.FindObjectOfType<SoundController>();
		if (kept != null) Object.Destroy(kept.gameObject);
	}

	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	/// <summary>
	/// Loads and builds the levels in order; opening MainMenu before GamePlay is how a test gets
	/// the menu's kept SoundController into GamePlay, since that scene's build makes none.
	/// </summary>
	static void Open(params string[] levels)
	{
		foreach (var level in levels)
		{
			Application.LoadLevel(level);
			Program.Build();
		}
	}

	[Fact]
	public void MenuPanelsOpenAndCloseWithAClick()
	{
		Open("MainMenu");
		var ui = Find<UI_Controller>();
		var sound = Find<SoundController>();
		foreach (var (open, close, panel) in new (Action, Action, GameObject)[] {
			(ui.LevelSelectionPanel, ui.LevelSelectionPanel_Off, ui.levelSelection),
			(ui.Settings, ui.Settings_Off, ui.settings_panel),
			(ui.ExitPanel, ui.ExitPanel_off, ui.exitPanel) })
		{
			open();
			Assert.True(panel.activeSelf);
			// Stopping the effects here means the later isPlaying check proves that the close
			// itself played the click.
			sound.effectsSource.Stop();
			close();
			Assert.False(panel.activeSelf);
			Assert.True(sound.effectsSource.isPlaying);
			Assert.Same(sound.buttonClick, sound.effectsSource.clip);
		}
	}

	[Fact]
	public void MusicFollowsTheScene()
	{
		Open("MainMenu", "GamePlay");
		var music = Find<SoundController>().musicSource;
		Assert.Same(Find<SoundController>().gameplayMusic, music.clip);
		// Reopening the menu destroys the newly built copy, so music still belongs to the kept
		// controller and must now hold the menu clip and be playing.
		Open("MainMenu");
		Assert.Same(Find<SoundController>().menuMusic, music.clip);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ButtonsLoadLevelsAndResetTime()
	{
		void Press(Action button, string level)
		{
			// Time is frozen before each press, so reading 1 afterwards shows that the button
			// restored it.
			Time.timeScale = 0f;
			button();
			Assert.Equal((level, 1f), (Application.loadedLevelName, Time.timeScale));
		}
		Open("MainMenu");
		var ui = Find<UI_Controller>();
		Press(ui.Play, "GamePlay");
		Press(ui.Retry, "GamePlay");
		Press(ui.Home, "MainMenu");
		Open("GamePlay");
		var pause = Find<Pause>();
		Press(pause.Home, "MainMenu");
		Press(pause.Retry, "GamePlay");
	}

	[Fact]
	public void QuitAndMoreGames()
	{
		Open("MainMenu");
		var ui = Find<UI_Controller>();
		ui.GameQuit();
		ui.MoreGamesBtn();
		Assert.True(Application.quitRequested);
		Assert.StartsWith("https://play.google.com/store/apps/developer", Application.openedURL);
	}

	[Fact]
	public void PauseAndResume()
	{
		Open("GamePlay");
		var pause = Find<Pause>();
		pause.GamePause();
		Assert.Equal((0f, true), (Time.timeScale, pause.pausePanel.activeSelf));
		pause.Resume();
		Assert.Equal((1f, false), (Time.timeScale, pause.pausePanel.activeSelf));
	}

	[Fact]
	public void GameOverAndLevelCompleteShowTheirPanelsAndSounds()
	{
		Open("MainMenu", "GamePlay");
		var pause = Find<Pause>();
		var sound = Find<SoundController>();
		pause.GameOver();
		Assert.True(pause.gameOver.activeSelf);
		Assert.Same(sound.gameOverClip, sound.effectsSource.clip);
		pause.GameComplete();
		Assert.True(pause.gameComplete.activeSelf);
		Assert.Same(sound.gameCompleteClip, sound.effectsSource.clip);
	}

	[Fact]
	public void PassengerRidesTheRouteAndTheDeliveryCompletesTheLevel()
	{
		Open("GamePlay");
		var passenger = Find<PassengerController>();
		var points = passenger.destinationPoints;
		var mesh = passenger.transform.Find("_mesh").GetComponent<SkinnedMeshRenderer>();
		// Single throws unless exactly one point's collider is enabled, so each call also checks
		// that the route marks exactly one stop.
		string Current() => points.Single(p => p.GetComponent<BoxCollider>().enabled).name;
		Camera View(int i) => points[i].transform.Find("cam_dest").GetComponent<Camera>();
		passenger.gameObject.SendMessage("Update");
		Assert.True(passenger.GetComponent<Animator>().GetBool("Walk"));
		Assert.Equal("Destination_1", Current());
		Program.Arrive("Destination_1");
		Assert.Equal("PickUp_1", Current());
		// The pickup hook is expected to show that point's camera, and arriving there to hide both
		// the mesh and that camera.
		passenger.UpdateDestPostion(points[1]);
		Assert.True(View(1).enabled);
		Program.Arrive("PickUp_1");
		Assert.Equal("Drop_1", Current());
		Assert.False(mesh.enabled || View(1).enabled);
		passenger.DropPoint_1(points[2]);
		Assert.True(mesh.enabled && View(2).enabled);
		Program.Arrive("Drop_1");
		Assert.Equal("Destination_2", Current());
		Assert.Equal(points[3].transform.position, passenger.GetComponent<NavMeshAgent>().destination);
		Program.Arrive("Destination_2");
		// Build set passengerCount to 1, so this single delivery must complete the level and hide
		// the passenger.
		Assert.Equal(1, Find<GameController1>().currPassengerDrop);
		Assert.True(Find<Pause>().gameComplete.activeSelf);
		Assert.False(mesh.enabled);
	}

	[Fact]
	public void PassengerIdlesWithinHalfAUnit()
	{
		Open("GamePlay");
		var passenger = Find<PassengerController>();
		var target = passenger.destinationPoints[0].transform.position;
		// Destination_1 sits at x 10, so the passenger stands at 10.5, exactly half a unit off,
		// which must count as arrived.
		passenger.transform.position = new Vector3(target.x + 0.5f, target.y, target.z);
		passenger.gameObject.SendMessage("Update");
		var anim = passenger.GetComponent<Animator>();
		Assert.False(anim.GetBool("Walk"));
		Assert.True(anim.GetBool("Idle"));
	}

	[Fact]
	public void LevelIsNotCompleteBeforeEveryPassengerIsDelivered()
	{
		Open("GamePlay");
		var game = Find<GameController1>();
		// With two passengers expected and one delivered, the equality check fails and the
		// complete panel stays hidden.
		game.passengerCount = 2;
		game.currPassengerDrop = 1;
		game.UpdateGameStatus();
		Assert.False(Find<Pause>().gameComplete.activeSelf);
	}

	[Fact]
	public void PunchKnocksOutHumansOnly()
	{
		Open("GamePlay");
		// The crate keeps the Untagged default, so it is the object that must survive the same
		// punch.
		var crate = new GameObject("Crate");
		foreach (var struck in new[] { crate, GameObject.Find("Pedestrian") })
			Find<PunchCheck>().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = struck });
		Assert.Null(GameObject.Find("Pedestrian"));
		Assert.NotNull(GameObject.Find("Crate"));
	}

	[Fact]
	public void HelpingHandFillsByFrameAndResetsWhenFull()
	{
		Open("GamePlay");
		var hand = Find<UI_helpingHand>();
		var panel = hand.helping_Loader.transform.parent.gameObject;
		Assert.Same(hand, Singleton<Game_Controller>.Instance.ref_UIHelpingHand);
		hand.gameObject.SendMessage("Update");
		Assert.Equal(0f, hand.helping_Loader.fillAmount);
		hand.show_helpingLoader();
		// These are the readings expected after each of three Updates at loading_value 0.456;
		// after the last one, the panel is hidden and the fill is back at 0.
		foreach (var percent in new[] { 46, 91, 100 })
		{
			hand.gameObject.SendMessage("Update");
			Assert.Equal($"Bomb Defusing : {percent} %", hand.ref_healing.text);
		}
		Assert.False(panel.activeSelf);
		Assert.Equal(0f, hand.helping_Loader.fillAmount);
	}

	[Fact]
	public void ButtonHearsLanguageChangesWhileEnabledAndStartFixesItsIds()
	{
		Open("GamePlay");
		var button = Find<Buttons_Handler>();
		// Build set the ids to (1, 3); the theme has two fonts and one sprite, so font id 1 stays
		// and background id 3 falls back to 0.
		Assert.Equal((1, 0), (button.ref_font_ID, button.ref_bg_ID));
		Assert.Contains(button, UI_Theme.ref_Language_UI_Theme.GetInvocationList().Select(d => d.Target));
		// Disabling the object sends OnDisable, after which the static delegate must be null, so
		// this button must be its only listener.
		button.gameObject.SetActive(false);
		Assert.Null(UI_Theme.ref_Language_UI_Theme);
	}

	[Fact]
	public void EmptyThemeAndNegativeIdsFallBackToZero()
	{
		Open("GamePlay");
		var theme = Singleton<Game_Controller>.Instance.ref_UI_Theme_Meta;
		theme.ref_Text_Font = new Font[0];
		theme.ref_bg_Sprite = new Sprite[0];
		// The object is active, so AddComponent runs Awake and OnEnable at once, but Start has to
		// be sent by hand; with empty arrays, ids -1 and 1 are both expected to fall back to 0.
		var button = new GameObject("Button").AddComponent<Buttons_Handler>();
		(button.ref_font_ID, button.ref_bg_ID) = (-1, 1);
		button.gameObject.SendMessage("Start");
		Assert.Equal((0, 0), (button.ref_font_ID, button.ref_bg_ID));
	}

	[Fact]
	public void MenuAndPauseButtonsWorkWithoutASoundController()
	{
		Open("MainMenu");
		// Once destroyed, the controller leaves the scene and FindObjectOfType returns null for
		// it, so the resent Start and the later GamePlay open both run without a SoundController.
		Object.Destroy(Find<SoundController>().gameObject);
		var ui = Find<UI_Controller>();
		ui.gameObject.SendMessage("Start");
		ui.Settings();
		Assert.True(ui.settings_panel.activeSelf);
		Open("GamePlay");
		var pause = Find<Pause>();
		pause.GamePause();
		Assert.True(pause.pausePanel.activeSelf);
	}
}
