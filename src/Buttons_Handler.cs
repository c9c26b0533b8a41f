/*
 * Holds a UI button's role and its indices into the theme's font and background arrays. On Start
 * it checks those indices against the arrays held by the Game_Controller singleton's theme meta
 * and resets any out-of-range value to zero. While enabled it subscribes
 * Update_language_Theme_Meta to UI_Theme.ref_Language_UI_Theme and runs it once, then unsubscribes
 * on disable.
 */
using System.Collections.Generic;
using UnityEngine;

public class Buttons_Handler : MonoBehaviour
{
    public enum Buttons_Name
    {
        none,
        play,
        more,
        rate,
        free,
        setting,
        medikit,
        weapons,
        back,
        yes,
        no,
        video,
        home,
        resume,
        restart,
        store,
        exith,
        next,
        missions,
        continuee,
        auto,
        languages,
        skip,
        buy
    }

    /// <summary>
    /// Which action this button stands for; set per instance and defaults to none.
    /// </summary>
    public Buttons_Name btn_Name;

    /// <summary>
    /// Index into ref_UI_Theme_Meta.ref_Text_Font, corrected in check_Exception.
    /// </summary>
    public int ref_font_ID;

    /// <summary>
    /// Index into ref_UI_Theme_Meta.ref_bg_Sprite, corrected in check_Exception.
    /// </summary>
    public int ref_bg_ID;

    
    private static Dictionary<string, int> ky;

    
    private void Awake()
    {
    }

    
    private void Update()
    {
    }

    
    private void Start()
    {
        this.check_Exception();
    }

    /// <summary>
    /// With 3 fonts the last valid ID is 2, so a ref_font_ID of 5 or -1 becomes 0. The
    /// Game_Controller singleton must be reachable by the time Start runs.
    /// </summary>
    private void check_Exception()
    {
        int lastFontID = Singleton<Game_Controller>.Instance.ref_UI_Theme_Meta.ref_Text_Font.Length - 1;
        int lastBgID = Singleton<Game_Controller>.Instance.ref_UI_Theme_Meta.ref_bg_Sprite.Length - 1;
        if (this.ref_font_ID > lastFontID || this.ref_font_ID < 0)
        {
            this.ref_font_ID = 0;
        }
        if (this.ref_bg_ID > lastBgID || this.ref_bg_ID < 0)
        {
            this.ref_bg_ID = 0;
        }
    }

    public void Update_language_Theme_Meta()
    {
        // GetString returns an empty string when "setlanguage" was never saved, which matches none
        // of the names below.
        string language = PlayerPrefs.GetString("setlanguage");
        if (language == "English")
        {
        }
        else
        {
            if (language == "Chinese")
            {
            }
            else
            {
                if (language == "Dutch")
                {
                }
                else
                {
                    if (language == "Japanese")
                    {
                    }
                    else
                    {
                        if (language == "Portuguese")
                        {
                        }
                        else
                        {
                            if (language == "French")
                            {
                            }
                            else
                            {
                                if (language == "Arabic")
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
        if (PlayerPrefs.GetString("setlanguage") == "Arabic")
        {
        }
    }

    
    private void OnEnable()
    {
        // Subscribing and then calling directly updates the button for the current language now
        // and for later changes.
        UI_Theme.ref_Language_UI_Theme += this.Update_language_Theme_Meta;
        this.Update_language_Theme_Meta();
    }

    
    private void OnDisable()
    {
        // Removing the handler stops the static event from calling into a disabled button.
        UI_Theme.ref_Language_UI_Theme -= this.Update_language_Theme_Meta;
    }
}
