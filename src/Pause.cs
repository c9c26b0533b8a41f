/*
 * Runs the in-game pause, game-over and completion panels and their buttons, playing sounds
 * through a SoundController that Start finds once; each sound call is skipped when none was found.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour {
	
	 
	public GameObject pausePanel;
	public GameObject gameOver;
	public GameObject gameComplete;

	private SoundController soundController;

	// Use this for initialization
	void Start () {
		soundController = FindObjectOfType<SoundController>();
		if(soundController != null){
			soundController.InGamePlay();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public void GamePause(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		// A timeScale of zero freezes physics and scaled time while the panel is shown. Resume,
		// Home and Retry set it back to 1, because the value carries over into the next loaded
		// scene.
		Time.timeScale = 0f;
		pausePanel.SetActive(true);
	}

	public void GameOver(){
		gameOver.SetActive(true);
		if(soundController != null){
			soundController.GameOverSound();
		}
	}

	public void GameComplete(){
		gameComplete.SetActive(true);
		if(soundController != null){
			soundController.GameComplete_Sound();
		}
		
	}

	public void Resume(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		Time.timeScale = 1f;
		pausePanel.SetActive(false);
	}

	public void Home(){
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
	}

	public void Retry(){
		if(soundController != null){
			soundController.ButtonClickPlay();
		}
		Time.timeScale = 1f;
		Application.LoadLevel("GamePlay");
	}
}
