using UnityEngine;

/// <summary>
/// Gives the scene's T. Once the one it gave has left the scene, as on a scene load, it looks
/// again, so it never gives one left from an earlier scene.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if(instance == null){
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
