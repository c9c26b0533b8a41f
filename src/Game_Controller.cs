using UnityEngine;

/// <summary>
/// The scene's theme, and the helping hand that registers itself in its Start.
/// </summary>
public class Game_Controller : Singleton<Game_Controller> {

	public UI_Theme ref_UI_Theme_Meta;
	public UI_helpingHand ref_UIHelpingHand;
}
