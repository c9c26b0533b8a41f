using UnityEngine;

/// <summary>
/// Counts delivered passengers; the level is complete when the count reaches passengerCount.
/// </summary>
public class GameController1 : MonoBehaviour {

	public int passengerCount;
	public int currPassengerDrop;

	public void UpdateGameStatus(){
		if(currPassengerDrop == passengerCount){
			FindObjectOfType<Pause>().GameComplete();
		}
	}
}
