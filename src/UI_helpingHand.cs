using UnityEngine;
using UnityEngine.UI;

///
/// 
/// this script is utilizing in opration game mode for character utilty helping hand
/// 
///
public class UI_helpingHand : MonoBehaviour {


	public float loading_value;  // loader value to load the Helping hand timer
	public Image helpingHand; // the element for hand image
	public Image helping_Loader; // the element for hand loader


	public Text ref_healing;



	void Start()
	{
		// initialize the instance 
		Singleton<Game_Controller>.Instance.ref_UIHelpingHand = this;
		


	}

    bool isFinished; 
	void Update()
    {
		
			if (helping_Loader.transform.parent.gameObject.activeInHierarchy)
			{
				// Added once per frame and not scaled by time, so the fill speed follows the frame
				// rate. Image keeps fillAmount between 0 and 1.
				helping_Loader.fillAmount += loading_value;
				// Shown as a whole percent, e.g. a fill of 0.456 reads 46.
				float percentage = Mathf.Round( helping_Loader.fillAmount * 100 );
				ref_healing.text = "Bomb Defusing : " +percentage.ToString()+" %";
			}



			if (!isFinished && helping_Loader.fillAmount >= 1)
			{
				reset_helpingLoader();
			}
		   
		
		
	}


	/// <summary>
	/// show the Utility Helpting Hand Loader.
	/// </summary>
	public void show_helpingLoader()
	{
		// show the helping hand loader
		helping_Loader.transform.parent.gameObject.SetActive( true);
		
	}

	/// <summary>
	/// reset the Utility Helpting Hand Loader.
	/// </summary>
	public void reset_helpingLoader()
	{
		isFinished = false;

		// Hiding the parent stops Update from adding fill until show_helpingLoader makes it active
		// again.
		helping_Loader.transform.parent.gameObject.SetActive(false);

		helping_Loader.fillAmount = 0;

	}

						

}
