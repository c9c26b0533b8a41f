using UnityEngine;

/// <summary>
/// Plays music through one AudioSource and effects through another. The first one lasts across
/// scene loads.
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioSource musicSource;
	public AudioSource effectsSource;

	public AudioClip menuMusic;
	public AudioClip gameplayMusic;
	public AudioClip buttonClick;
	public AudioClip gameOverClip;
	public AudioClip gameCompleteClip;

	void Awake () {
		// A scene opened again brings its own copy; the one kept plays on.
		if(FindObjectOfType<SoundController>() != this){
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	public void MenuMusicPlay(){
		Play(musicSource, menuMusic);
	}

	public void InGamePlay(){
		Play(musicSource, gameplayMusic);
	}

	public void StopMusicPlay(){
		musicSource.Stop();
	}

	public void ButtonClickPlay(){
		Play(effectsSource, buttonClick);
	}

	public void GameOverSound(){
		Play(effectsSource, gameOverClip);
	}

	public void GameComplete_Sound(){
		Play(effectsSource, gameCompleteClip);
	}

	void Play(AudioSource source, AudioClip clip){
		source.clip = clip;
		source.Play();
	}
}
