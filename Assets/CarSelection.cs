/*
 * Lets the player pick a car on a 480x320 virtual GUI, swapping the car shown in the scene and
 * recording the choice in a shared BrainScript. Awake finds that BrainScript, respawns the car
 * matching its stored selectedPlayerCar, and copies MoneyCount for display. OnGUI then draws one
 * of two screens, chosen by window. On screen 0 each car button checks MoneyCount against a price,
 * then either swaps the car and stores its number or switches to screen 4, a notice with a back
 * button.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
	private BrainScript theBrain;
	/// <summary>
	/// Screen selector read by OnGUI: 0 shows the car buttons and 4 shows the notice; any other
	/// value draws nothing.
	/// </summary>
	public int window;
	public GUISkin style;
	public GUIStyle car1;
	public GUIStyle car2;
	public GUIStyle car3;
	public GUIStyle car4;
	public GUIStyle car5;
	public GUIStyle car6;
	public GUIStyle car7;
	public GUIStyle car8;
	public GUIStyle car9;
	public GUIStyle car10;
	public GUIStyle car11;
	public GUISkin dengi;
	public GUISkin style15;
	public GUIStyle back;
	public GUIStyle next;
	public GUIStyle sloadscr;
	/// <summary>
	/// Snapshot of MoneyCount taken in Awake; nothing in this class rewrites it afterwards.
	/// </summary>
	public int moneycar;
	public int nothavemoney;
	public Transform CAR1;
	public Transform CAR2;
	public Transform CAR3;
	public Transform CAR4;
	public Transform CAR5;
	public Transform CAR6;
	public Transform CAR7;
	public Transform CAR8;
	public Transform CAR9;
	public Transform CAR10;
	public Transform CAR11;
	public Vector2 scrollPosition = Vector2.zero;
	public GUIStyle scrollPosition2;
	
	public void Awake () {
		// Needs a BrainScript in the scene; if none is found, theBrain is null and the next line
		// throws a NullReferenceException.
		theBrain = FindObjectOfType(typeof(BrainScript)) as BrainScript;
		// Rebuilds the car chosen earlier. Each branch destroys what one FindWithTag call returns
		// for each of the eleven tags player through player10, then spawns the prefab at that
		// car's fixed spot. FindWithTag returns at most one active object per tag, so a second
		// object with the same tag is left. A selectedPlayerCar outside 1 to 6 matches no branch
		// and leaves the scene as it is.
		if (theBrain.selectedPlayerCar == 1) {
			Destroy(GameObject.FindWithTag("player"));
			Destroy(GameObject.FindWithTag("player1"));
			Destroy(GameObject.FindWithTag("player2"));
			Destroy(GameObject.FindWithTag("player3"));
			Destroy(GameObject.FindWithTag("player4"));
			Destroy(GameObject.FindWithTag("player5"));
			Destroy(GameObject.FindWithTag("player6"));
			Destroy(GameObject.FindWithTag("player7"));
			Destroy(GameObject.FindWithTag("player8"));
			Destroy(GameObject.FindWithTag("player9"));
			Destroy(GameObject.FindWithTag("player10"));
			Instantiate(CAR1,new Vector3(1419.285f,361.318f,1477.199f),Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 2) {
			Destroy(GameObject.FindWithTag("player"));
			Destroy(GameObject.FindWithTag("player1"));
			Destroy(GameObject.FindWithTag("player2"));
			Destroy(GameObject.FindWithTag("player3"));
			Destroy(GameObject.FindWithTag("player4"));
			Destroy(GameObject.FindWithTag("player5"));
			Destroy(GameObject.FindWithTag("player6"));
			Destroy(GameObject.FindWithTag("player7"));
			Destroy(GameObject.FindWithTag("player8"));
			Destroy(GameObject.FindWithTag("player9"));
			Destroy(GameObject.FindWithTag("player10"));
			Instantiate(CAR2,new Vector3(1418.556f,360.4108f,1478.139f),Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 3) {
			Destroy(GameObject.FindWithTag("player"));
			Destroy(GameObject.FindWithTag("player1"));
			Destroy(GameObject.FindWithTag("player2"));
			Destroy(GameObject.FindWithTag("player3"));
			Destroy(GameObject.FindWithTag("player4"));
			Destroy(GameObject.FindWithTag("player5"));
			Destroy(GameObject.FindWithTag("player6"));
			Destroy(GameObject.FindWithTag("player7"));
			Destroy(GameObject.FindWithTag("player8"));
			Destroy(GameObject.FindWithTag("player9"));
			Destroy(GameObject.FindWithTag("player10"));
			Instantiate(CAR3,new Vector3(1418.988f,360.9205f,1477.97f),Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 4) {
			Destroy(GameObject.FindWithTag("player"));
			Destroy(GameObject.FindWithTag("player1"));
			Destroy(GameObject.FindWithTag("player2"));
			Destroy(GameObject.FindWithTag("player3"));
			Destroy(GameObject.FindWithTag("player4"));
			Destroy(GameObject.FindWithTag("player5"));
			Destroy(GameObject.FindWithTag("player6"));
			Destroy(GameObject.FindWithTag("player7"));
			Destroy(GameObject.FindWithTag("player8"));
			Destroy(GameObject.FindWithTag("player9"));
			Destroy(GameObject.FindWithTag("player10"));
			// Car 4 alone is spawned turned 90 degrees about the X axis; the button handler uses
			// the same rotation.
			Instantiate(CAR4,new Vector3(1420.138f,362.6178f,1476.117f),Quaternion.Euler(90, 0, 0));
		}
		if (theBrain.selectedPlayerCar == 5) {
			Destroy(GameObject.FindWithTag("player"));
			Destroy(GameObject.FindWithTag("player1"));
			Destroy(GameObject.FindWithTag("player2"));
			Destroy(GameObject.FindWithTag("player3"));
			Destroy(GameObject.FindWithTag("player4"));
			Destroy(GameObject.FindWithTag("player5"));
			Destroy(GameObject.FindWithTag("player6"));
			Destroy(GameObject.FindWithTag("player7"));
			Destroy(GameObject.FindWithTag("player8"));
			Destroy(GameObject.FindWithTag("player9"));
			Destroy(GameObject.FindWithTag("player10"));
			Instantiate(CAR5,new Vector3(1420.857f,361.8466f,1476.117f),Quaternion.identity);
		}
		if (theBrain.selectedPlayerCar == 6) {
			Destroy(GameObject.FindWithTag("player"));
			Destroy(GameObject.FindWithTag("player1"));
			Destroy(GameObject.FindWithTag("player2"));
			Destroy(GameObject.FindWithTag("player3"));
			Destroy(GameObject.FindWithTag("player4"));
			Destroy(GameObject.FindWithTag("player5"));
			Destroy(GameObject.FindWithTag("player6"));
			Destroy(GameObject.FindWithTag("player7"));
			Destroy(GameObject.FindWithTag("player8"));
			Destroy(GameObject.FindWithTag("player9"));
			Destroy(GameObject.FindWithTag("player10"));
			// Selection 6 spawns the CAR10 prefab, as the sixth button below does, about ten units
			// along X from the other spawn points.
			Instantiate(CAR10,new Vector3(1429.394f,360.4645f,1477.685f),Quaternion.identity);
		}
		moneycar = theBrain.MoneyCount;
	}
	
	public void OnGUI () {
		// All coordinates below are in the 480x320 space set by AutoResize, not in screen pixels.
		if (window == 0) {
			GUI.skin = style;
			AutoResize(480, 320);
			GUI.Box(new Rect(140,269,200,51),"PTS:"+moneycar);
			// Next and back load scenes by build index, 4 and 1.
			if (GUI.Button(new Rect(350,270,100,50),"",next)) {
				Application.LoadLevel(4);
			}
			if (GUI.Button(new Rect(30,270,100,50),"",back)) {
				Application.LoadLevel(1);
			}
			// The car buttons sit 65 units apart in one row at y 235; each is 80 wide, so
			// neighbours overlap by 15 units.
			if (GUI.Button(new Rect(40,235,80,30),"",car1)) {
				// MoneyCount is only compared, never lowered, so a car stays selectable as long as
				// the count meets its price. Car 1 has no else branch, so a click with a negative
				// count has no effect.
				if (theBrain.MoneyCount >= 0)
				{
					Destroy(GameObject.FindWithTag("player"));
					Destroy(GameObject.FindWithTag("player1"));
					Destroy(GameObject.FindWithTag("player2"));
					Destroy(GameObject.FindWithTag("player3"));
					Destroy(GameObject.FindWithTag("player4"));
					Destroy(GameObject.FindWithTag("player5"));
					Destroy(GameObject.FindWithTag("player6"));
					Destroy(GameObject.FindWithTag("player7"));
					Destroy(GameObject.FindWithTag("player8"));
					Destroy(GameObject.FindWithTag("player9"));
					Destroy(GameObject.FindWithTag("player10"));
					Instantiate(CAR1,new Vector3(1419.285f,361.318f,1477.199f),Quaternion.identity);
					// Stored in BrainScript so that Awake can respawn the same car the next time
					// this scene loads.
					theBrain.selectedPlayerCar = 1;
					window = 0;
				}
			}
			if (GUI.Button(new Rect(105,235,80,30),"",car2)) {
				if (theBrain.MoneyCount >= 0) {
					Destroy(GameObject.FindWithTag("player"));
					Destroy(GameObject.FindWithTag("player1"));
					Destroy(GameObject.FindWithTag("player2"));
					Destroy(GameObject.FindWithTag("player3"));
					Destroy(GameObject.FindWithTag("player4"));
					Destroy(GameObject.FindWithTag("player5"));
					Destroy(GameObject.FindWithTag("player6"));
					Destroy(GameObject.FindWithTag("player7"));
					Destroy(GameObject.FindWithTag("player8"));
					Destroy(GameObject.FindWithTag("player9"));
					Destroy(GameObject.FindWithTag("player10"));
					Instantiate(CAR2,new Vector3(1418.556f,360.4108f,1478.139f),Quaternion.identity);
					theBrain.selectedPlayerCar = 2;
				}
				else if (theBrain.MoneyCount <= 0) {
					window = 4;
				}
			}
			if (GUI.Button(new Rect(170,235,80,30),"",car3)) {
				// Prices rise by car: 650, 1250, 2150 and 3200 for cars 3 to 6. With 1000 points,
				// car 3 spawns, but car 4 falls to its else branch and opens window 4.
				if (theBrain.MoneyCount >= 650) {
					Destroy(GameObject.FindWithTag("player"));
					Destroy(GameObject.FindWithTag("player1"));
					Destroy(GameObject.FindWithTag("player2"));
					Destroy(GameObject.FindWithTag("player3"));
					Destroy(GameObject.FindWithTag("player4"));
					Destroy(GameObject.FindWithTag("player5"));
					Destroy(GameObject.FindWithTag("player6"));
					Destroy(GameObject.FindWithTag("player7"));
					Destroy(GameObject.FindWithTag("player8"));
					Destroy(GameObject.FindWithTag("player9"));
					Destroy(GameObject.FindWithTag("player10"));
					Instantiate(CAR3,new Vector3(1418.988f,360.9205f,1477.97f),Quaternion.identity);
					theBrain.selectedPlayerCar = 3;
				}
				else if (theBrain.MoneyCount <= 650) {
					window = 4;
				}
			}
			if (GUI.Button(new Rect(235,235,80,30),"",car4)) {
				if (theBrain.MoneyCount >= 1250) {
					Destroy(GameObject.FindWithTag("player"));
					Destroy(GameObject.FindWithTag("player1"));
					Destroy(GameObject.FindWithTag("player2"));
					Destroy(GameObject.FindWithTag("player3"));
					Destroy(GameObject.FindWithTag("player4"));
					Destroy(GameObject.FindWithTag("player5"));
					Destroy(GameObject.FindWithTag("player6"));
					Destroy(GameObject.FindWithTag("player7"));
					Destroy(GameObject.FindWithTag("player8"));
					Destroy(GameObject.FindWithTag("player9"));
					Destroy(GameObject.FindWithTag("player10"));
					Instantiate(CAR4,new Vector3(1420.138f,362.6178f,1476.117f),Quaternion.Euler(90, 0, 0));
					theBrain.selectedPlayerCar = 4;
				}
				else if (theBrain.MoneyCount <= 1250) {
					window = 4;
				}
			}
			if (GUI.Button(new Rect(300,235,80,30),"",car5)) {
				if (theBrain.MoneyCount >= 2150) {
					Destroy(GameObject.FindWithTag("player"));
					Destroy(GameObject.FindWithTag("player1"));
					Destroy(GameObject.FindWithTag("player2"));
					Destroy(GameObject.FindWithTag("player3"));
					Destroy(GameObject.FindWithTag("player4"));
					Destroy(GameObject.FindWithTag("player5"));
					Destroy(GameObject.FindWithTag("player6"));
					Destroy(GameObject.FindWithTag("player7"));
					Destroy(GameObject.FindWithTag("player8"));
					Destroy(GameObject.FindWithTag("player9"));
					Destroy(GameObject.FindWithTag("player10"));
					Instantiate(CAR5,new Vector3(1420.857f,361.8466f,1476.117f),Quaternion.identity);
					theBrain.selectedPlayerCar = 5;
				}
				else if (theBrain.MoneyCount <= 2150) {
					window = 4;
				}
			}
			if (GUI.Button(new Rect(365,235,80,30),"",car6)) {
				if (theBrain.MoneyCount >= 3200) {
					Destroy(GameObject.FindWithTag("player"));
					Destroy(GameObject.FindWithTag("player1"));
					Destroy(GameObject.FindWithTag("player2"));
					Destroy(GameObject.FindWithTag("player3"));
					Destroy(GameObject.FindWithTag("player4"));
					Destroy(GameObject.FindWithTag("player5"));
					Destroy(GameObject.FindWithTag("player6"));
					Destroy(GameObject.FindWithTag("player7"));
					Destroy(GameObject.FindWithTag("player8"));
					Destroy(GameObject.FindWithTag("player9"));
					Destroy(GameObject.FindWithTag("player10"));
					Instantiate(CAR10,new Vector3(1429.394f,360.4645f,1477.685f),Quaternion.identity);
					theBrain.selectedPlayerCar = 6;
				}
				else if (theBrain.MoneyCount <= 3350) {
					window = 4;
				}
			}
		}
		// Checked after the window 0 block, so a click that sets window to 4 draws the notice in
		// the same pass.
		if (window == 4) {	
			AutoResize(480, 320);
			
			
			
			// The text is empty, so sloadscr gives the box its whole look. The back button
			// overlaps the box's lower edge and returns to window 0.
			GUI.Box(new Rect(115,111,250,98),"",sloadscr);
			if (GUI.Button(new Rect(190,183,100,50),"",back)) {
				window = 0;
			}
		}
	}
	/// <summary>
	/// Scales all later GUI drawing so that a layout made for screenWidth x screenHeight fills the
	/// screen, stretching each axis on its own. On a 960x640 screen the ratio is (2, 2), and
	/// Rect(350,270,100,50) draws at (700,540,200,100). On 1280x720, X scales by 2.67 and Y by
	/// 2.25, so shapes stretch.
	/// </summary>
	public static void AutoResize (int screenWidth, int screenHeight)
	{
		// The float casts keep the division from truncating; with int math, 700/480 would give 1.
		Vector2 resizeRatio = new Vector2 (Screen.width / (float)screenWidth, Screen.height / (float)screenHeight);	
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (resizeRatio.x, resizeRatio.y, 1));
	}
}
