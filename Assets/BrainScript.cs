using UnityEngine;

/// <summary>
/// Carries the chosen car, the chosen race and the points from scene to scene. The points are the
/// PlayerPrefs key "Money" that menudownloads grants into.
/// </summary>
public class BrainScript : MonoBehaviour {
	public int selectedPlayerCar;
	public int selectedrace;
	
	public int MoneyCount {
		get { return PlayerPrefs.GetInt("Money"); }
	}
	
	public void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
