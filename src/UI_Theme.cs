using System;
using UnityEngine;

/// <summary>
/// The fonts and backgrounds that buttons pick by ID; ref_Language_UI_Theme tells enabled buttons
/// that the language changed.
/// </summary>
public class UI_Theme : MonoBehaviour {

	public static Action ref_Language_UI_Theme;

	public Font[] ref_Text_Font;
	public Sprite[] ref_bg_Sprite;
}
