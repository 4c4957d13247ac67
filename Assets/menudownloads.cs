/*
 * Shows two store-link buttons until each has been tapped, and pays 100 "Money" for the first tap
 * on each. Start sizes only the buttons whose PlayerPrefs key is absent, and Update hit-tests new
 * touches against both.
 */
using UnityEngine;

public class menudownloads : MonoBehaviour {

	public GUITexture button4x4;
	public GUITexture buttonSpeed;
	public Vector2 touchCoord;
	public bool isTouched;

	
	void Start () {
	
		// Zero-size insets hide both buttons first; only buttons whose key is missing get a
		// visible size below.
		button4x4.pixelInset= new Rect (0, 0, 0, 0);
		buttonSpeed.pixelInset= new Rect (0, 0, 0, 0);
		
		if(!PlayerPrefs.HasKey("4x4Download")){
		// Sizes follow screen height: at 1080 pixels high the button is 270 wide, 360 tall, and
		// offset down by 432.
		button4x4.pixelInset= new Rect (0 ,-Screen.height/2.5f,Screen.height/4,Screen.height/3);
		}
		if(!PlayerPrefs.HasKey("speedDownload")){
		buttonSpeed.pixelInset= new Rect (Screen.width/5, -Screen.height/2.5f,Screen.height/4,Screen.height/3);
		}
		
	}
	
	void Update () {
		
		for (var i = 0; i < Input.touchCount; ++i) {
			var touch = Input.touches[i];
			// Only the Began phase counts, so a finger held down triggers a button once.
			if (touch.phase == TouchPhase.Began){
				
				// If the finger is on the GUITexture, do something
				if( button4x4.HitTest( touch.position ) ){
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.ObreRen.MaximumRacingHD3d");
				PlayerPrefs.SetInt("4x4Download",1);
				button4x4.pixelInset= new Rect (0, 0, 0, 0);
				// With no stored balance yet, the reward becomes the starting balance of 100.
				if(PlayerPrefs.HasKey("Money")){
				PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+100);
				}else{
				PlayerPrefs.SetInt("Money", 100);
				}
				}
				
				// If the finger is on the GUITexture, do something
				if( buttonSpeed.HitTest( touch.position ) ){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ObreRen.Realdragracing");
					PlayerPrefs.SetInt("speedDownload",1);
				buttonSpeed.pixelInset= new Rect (0, 0, 0, 0);
				if(PlayerPrefs.HasKey("Money")){
				PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+100);
				}else{
				PlayerPrefs.SetInt("Money", 100);
				}
			}
					
			}

			}
		
		}
	}
