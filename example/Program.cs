// Plays Unity's part for the game's two scenes, MainMenu and GamePlay: it builds what each scene
// holds with the game's own scripts, sends the messages Unity would send, and prints a line a step.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static System.Console;

public static class Program
{
	/// <summary>
	/// Every object Make creates during the current Build, in creation order; Build clears it
	/// first, so Start reaches only the scene just built and not objects kept from an earlier one.
	/// </summary>
	static readonly List<GameObject> built = new List<GameObject>();

	/// <summary>
	/// Gives LoadLevel its build order, with MainMenu at index 0 and GamePlay at index 1; a name
	/// missing from this list would load with index -1.
	/// </summary>
	static Program()
	{
		Application.levelsInBuild = new[] { "MainMenu", "GamePlay" };
	}

	/// <summary>
	/// Returns the first match on an active object in the order objects joined the scene, so a kept
	/// object from an earlier scene wins over a newer copy.
	/// </summary>
	static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

	/// <summary>
	/// The parent is set before SetActive so that activeInHierarchy follows the parent; an object
	/// made inactive still gets Awake from AddComponent, but no OnEnable until it is shown.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		built.Add(g);
		return g;
	}

	// Builds the open scene's objects, then sends Start to them, as Unity does once a level loads.
	public static void Build()
	{
		built.Clear();
		if (Application.loadedLevelName == "MainMenu")
		{
			var sound = Make("SoundController");
			var music = sound.AddComponent<AudioSource>();
			var effects = sound.AddComponent<AudioSource>();
			// Awake runs inside this call, before the sources and clips below are set; on a later
			// menu build, Awake finds the kept controller first and destroys this new object, so
			// the assignments go to a discarded copy.
			var s = sound.AddComponent<SoundController>();
			(s.musicSource, s.effectsSource) = (music, effects);
			s.menuMusic = new AudioClip { name = "menu" };
			s.gameplayMusic = new AudioClip { name = "gameplay" };
			s.buttonClick = new AudioClip { name = "click" };
			s.gameOverClip = new AudioClip { name = "game over" };
			s.gameCompleteClip = new AudioClip { name = "complete" };
			var ui = Make("MenuCanvas").AddComponent<UI_Controller>();
			ui.levelSelection = Make("LevelSelection", ui.gameObject, false);
			ui.settings_panel = Make("Settings", ui.gameObject, false);
			ui.exitPanel = Make("ExitPanel", ui.gameObject, false);
		}
		else
		{
			var pause = Make("Canvas").AddComponent<Pause>();
			pause.pausePanel = Make("PausePanel", pause.gameObject, false);
			pause.gameOver = Make("GameOver", pause.gameObject, false);
			pause.gameComplete = Make("GameComplete", pause.gameObject, false);
			// With one passenger, the first drop ends the level, because GameController1 completes
			// it only when the delivered count equals this number.
			Make("GameController").AddComponent<GameController1>().passengerCount = 1;
			Make("SceneOrganiser").AddComponent<PlayerControllereHandler>();
			var controller = Make("Game_Controller");
			var theme = controller.AddComponent<UI_Theme>();
			// Two fonts and one sprite, so the button's font id 1 below is in range and its
			// background id 3 is not; the test expects Start to leave the ids at (1, 0).
			theme.ref_Text_Font = new[] { new Font(), new Font() };
			theme.ref_bg_Sprite = new[] { new Sprite() };
			controller.AddComponent<Game_Controller>().ref_UI_Theme_Meta = theme;
			var passenger = Make("Passenger");
			passenger.AddComponent<Animator>();
			passenger.AddComponent<NavMeshAgent>();
			Make("_mesh", passenger).AddComponent<SkinnedMeshRenderer>();
			var route = new[] { "Destination_1", "PickUp_1", "Drop_1", "Destination_2" };
			var points = new GameObject[route.Length];
			for (int i = 0; i < route.Length; i++)
			{
				points[i] = Make(route[i]);
				// The points lie on the x axis at 10, 20, 30 and 40, in route order.
				points[i].transform.position = new Vector3(10f * (i + 1), 0f, 0f);
				points[i].AddComponent<BoxCollider>();
				// The tests read whichever point has its BoxCollider enabled as the current stop;
				// each point also gets a child camera named cam_dest that starts disabled.
				Make("cam_dest", points[i]).AddComponent<Camera>().enabled = false;
			}
			passenger.AddComponent<PassengerController>().destinationPoints = points;
			var button = Make("PlayButton").AddComponent<Buttons_Handler>();
			button.btn_Name = Buttons_Handler.Buttons_Name.play;
			(button.ref_font_ID, button.ref_bg_ID) = (1, 3);
			var hand = Make("HelpingHand").AddComponent<UI_helpingHand>();
			// With this value, the test expects three Updates to read 46, 91 and 100 percent.
			hand.loading_value = 0.456f;
			// The loader's panel starts hidden, so the loader is not active in the hierarchy until
			// the hand shows it.
			hand.helping_Loader = Make("Loader", Make("LoaderPanel", hand.gameObject, false)).AddComponent<Image>();
			hand.ref_healing = Make("Healing", hand.gameObject).AddComponent<Text>();
			var player = Make("Player");
			player.AddComponent<PunchCheck>();
			player.AddComponent<PlayerDieCheck>();
			player.AddComponent<PublicExitPoint>();
			Make("Pedestrian").tag = "Human";
		}
		// Start is sent only once every object and reference is in place, as Unity sends it after
		// all Awake calls.
		built.ForEach(g => g.SendMessage("Start"));
	}

	// The passenger reaches a route point; its trigger fires only while its collider is enabled.
	public static void Arrive(string point)
	{
		// GameObject.Find sees only active objects, and the passenger is moved onto the point
		// before the trigger fires.
		var p = GameObject.Find(point);
		var passenger = Find<PassengerController>();
		passenger.transform.position = p.transform.position;
		if (p.GetComponent<BoxCollider>().enabled) passenger.gameObject.SendMessage("OnTriggerEnter", p.GetComponent<BoxCollider>());
	}

	public static void Main()
	{
		Application.LoadLevel("MainMenu");
		Build();
		var sound = Find<SoundController>();
		string Music() => $"music {sound.musicSource.clip.name}, playing {sound.musicSource.isPlaying}";
		string Effect() => $"effect {sound.effectsSource.clip.name}";
		var ui = Find<UI_Controller>();
		WriteLine($"MainMenu Start: {Music()}");
		foreach (var (press, panel) in new (System.Action, GameObject)[] {
			(ui.LevelSelectionPanel, ui.levelSelection), (ui.LevelSelectionPanel_Off, ui.levelSelection),
			(ui.Settings, ui.settings_panel), (ui.Settings_Off, ui.settings_panel),
			(ui.ExitPanel, ui.exitPanel), (ui.ExitPanel_off, ui.exitPanel) })
		{
			press();
			WriteLine($"{press.Method.Name}: {panel.name} shown {panel.activeSelf}, {Effect()}");
		}
		// The tests expect Play to load GamePlay with timeScale 1, so the Build below builds that
		// scene while the kept SoundController lives on.
		ui.Play();
		WriteLine($"Play: loaded {Application.loadedLevelName}, timeScale {Time.timeScale}");

		Build();
		var pause = Find<Pause>();
		var hand = Find<UI_helpingHand>();
		var button = Find<Buttons_Handler>();
		WriteLine($"GamePlay Start: {Music()}, helping hand registered {Singleton<Game_Controller>.Instance.ref_UIHelpingHand == hand}");
		WriteLine($"{button.btn_Name} button: font id {button.ref_font_ID}, background id {button.ref_bg_ID} (was 3), hears language changes {UI_Theme.ref_Language_UI_Theme != null}");
		var passenger = Find<PassengerController>();
		var mesh = passenger.transform.Find("_mesh").GetComponent<SkinnedMeshRenderer>();
		passenger.gameObject.SendMessage("Update");
		WriteLine($"Passenger Update: Walk {passenger.GetComponent<Animator>().GetBool("Walk")}, {passenger.GetComponent<NavMeshAgent>().remainingDistance} units to go");
		foreach (var point in passenger.destinationPoints)
		{
			// The pickup and drop hooks run before the passenger reaches those points, in the same
			// order the route test uses.
			if (point.name == "PickUp_1") passenger.UpdateDestPostion(point);
			if (point.name == "Drop_1") passenger.DropPoint_1(point);
			Arrive(point.name);
			var next = System.Array.Find(passenger.destinationPoints, d => d.GetComponent<BoxCollider>().enabled);
			WriteLine($"{point.name} reached: next {next.name}, passenger shown {mesh.enabled}, delivered {Find<GameController1>().currPassengerDrop}");
		}
		WriteLine($"Level complete: panel shown {pause.gameComplete.activeSelf}, {Effect()}");
		pause.GamePause();
		WriteLine($"GamePause: timeScale {Time.timeScale}, panel shown {pause.pausePanel.activeSelf}");
		pause.Resume();
		WriteLine($"Resume: timeScale {Time.timeScale}, panel shown {pause.pausePanel.activeSelf}");
		hand.show_helpingLoader();
		// Runs one Update per pass and stops only once the loader is hidden, which the test
		// expects to happen after the fill reaches 100 percent.
		while (hand.helping_Loader.gameObject.activeInHierarchy)
		{
			hand.gameObject.SendMessage("Update");
			WriteLine($"Helping hand Update: {hand.ref_healing.text}, fill {hand.helping_Loader.fillAmount}");
		}
		// Once Destroy takes the pedestrian out of the scene, GameObject.Find returns null for it.
		Find<PunchCheck>().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("Pedestrian") });
		WriteLine($"Punch: Pedestrian left the scene {GameObject.Find("Pedestrian") == null}");
		pause.GameOver();
		WriteLine($"GameOver: panel shown {pause.gameOver.activeSelf}, {Effect()}");
		pause.Home();
		WriteLine($"Home: loaded {Application.loadedLevelName}, timeScale {Time.timeScale}, {Music()}");
		// The new SoundController copy destroys itself in Awake, so Music still reports the kept
		// one.
		Build();
		WriteLine($"MainMenu Start: {Music()}");
	}
}
