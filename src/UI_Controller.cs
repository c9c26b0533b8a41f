/*
 * Runs the main menu. Start swaps any music that is playing for menu music, and the buttons show
 * or hide the level-selection, settings and exit panels with a click sound, load scenes, quit or
 * open an external page. Every sound call is skipped when no SoundController was found.
 */
using UnityEngine;



public class UI_Controller : MonoBehaviour {

	public GameObject levelSelection;
	public GameObject settings_panel;
	public GameObject exitPanel;

	private SoundController soundController;

	void OnAwake(){
	}
	void Start () {
		soundController = FindObjectOfType<SoundController>();
		if(soundController != null){
			soundController.StopMusicPlay();
			soundController.MenuMusicPlay();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void LevelSelectionPanel(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		levelSelection.SetActive(true);
	}

	public void LevelSelectionPanel_Off(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		levelSelection.SetActive(false);
	}

	public void Play(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		// timeScale is reset before loading because Pause.GamePause may have left it at 0, and
		// that value would carry into the new scene.
		Time.timeScale = 1f;
		Application.LoadLevel("GamePlay");
	}

	public void Home(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}

	public void Settings(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		settings_panel.SetActive(true);
	}

	public void Settings_Off(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		settings_panel.SetActive(false);
	}

	public void ExitPanel(){
		exitPanel.SetActive(true);
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
	}

	public void ExitPanel_off(){
		exitPanel.SetActive(false);
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
	}

	public void GameQuit(){
		Application.Quit();
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
	}

	public void Retry(){
		Time.timeScale = 1f;
		// Reloads the current scene by its build index, while Play and Home load fixed scene
		// names.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void MoreGamesBtn(){
		// Opens a fixed external address through Application.OpenURL, with no click sound.
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer");
	}
	
}
