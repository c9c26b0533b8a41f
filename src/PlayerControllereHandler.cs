using UnityEngine;

/// <summary>
/// Sits on "SceneOrganiser", where PassengerController looks it up.
/// </summary>
public class PlayerControllereHandler : MonoBehaviour {

}
