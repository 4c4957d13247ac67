/*
 * Shows a sideways-scrolling row of six map buttons. A click stores the map number in the shared
 * BrainScript's selectedrace and loads that map's scene, and a back button loads scene 2.
 */
using UnityEngine;

public class MapChanger : MonoBehaviour {
	private BrainScript theBrain;
	public int window;
	public GUISkin style;
	public GUIStyle map1;
	public GUIStyle map2;
	public GUIStyle map3;
	public GUIStyle map4;
	public GUIStyle map5;
	public GUIStyle map6;
	public GUIStyle link;
	public GUIStyle back;
	public GUIStyle boxstyle;
	public Texture2D icon;
	public Vector2 scrollPosition = Vector2.zero;
	public GUIStyle scrollPosition2;
	
	public void Awake () {
		theBrain = FindObjectOfType(typeof(BrainScript)) as BrainScript;
	}
	
	public void OnGUI () {
		GUI.skin = style;
		// Drawn before AutoResize and sized from Screen, as a backdrop for the whole menu.
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),"",boxstyle);
		if (window == 0) {
			AutoResize(480, 320);
			// Content 1060 wide inside a 460-wide view lets the row scroll sideways. Buttons step
			// 170 units, so the sixth spans 850 to 1000.
			scrollPosition = GUI.BeginScrollView(new Rect(30,-75,460,320),scrollPosition, new Rect(0, -30, 1060, 90));
			if (GUI.Button(new Rect(0,100,150,150),"",map1)) {
				    theBrain.selectedrace = 1;
					// Map n loads scene 2n + 3: map 1 loads 5, map 6 loads 15.
					Application.LoadLevel(5);
			}
			if (GUI.Button(new Rect(170,100,150,150),"",map2)) {
				    theBrain.selectedrace = 2;
					Application.LoadLevel(7);
			}
			if (GUI.Button(new Rect(340,100,150,150),"",map3)) {
				    theBrain.selectedrace = 3;
					Application.LoadLevel(9);
			}
			if (GUI.Button(new Rect(510,100,150,150),"",map4)) {
				    theBrain.selectedrace = 4;
					Application.LoadLevel(11);
			}
			if (GUI.Button(new Rect(680,100,150,150),"",map5)) {
				    theBrain.selectedrace = 5;
					Application.LoadLevel(13);
			}
			if (GUI.Button(new Rect(850,100,150,150),"",map6)) {
				    theBrain.selectedrace = 6;
					Application.LoadLevel(15);
			}
			GUI.EndScrollView();
	
	
			// Placed after EndScrollView so it stays fixed while the row scrolls.
			if (GUI.Button(new Rect(10,270,100,50),"",back)) {
				Application.LoadLevel(2);
			}
		}
	}
	public static void AutoResize (int screenWidth, int screenHeight)
	{
		Vector2 resizeRatio = new Vector2 (Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);	
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
	}
}
