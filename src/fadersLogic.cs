using System;
using UnityEngine;

/// <summary>
/// The screen-wide fade on "Faders". Entering a room fades from white or black to clear; leaving
/// fades from clear to white or black and then loads the level. Alpha moves by one unit a second,
/// as lensRoomLogic's own exit fade does.
/// </summary>
[Serializable]
public class fadersLogic : MonoBehaviour {
	private float fadeSpeed = 0;
	private string nextLevel;
	
	public void  fadeinWhite (){
		StartFade(1, 1, -1, null);
	}
	
	public void  fadeinBlack (){
		StartFade(0, 1, -1, null);
	}
	
	public void  fadeoutWhite ( string level  ){
		StartFade(1, 0, 1, level);
	}
	
	public void  fadeoutBlack ( string level  ){
		StartFade(0, 0, 1, level);
	}
	
	public void  StartFade ( float shade ,   float alpha ,   float speed ,   string level  ){
		guiTexture.color = new Color(shade, shade, shade, alpha);
		// Ten pixels oversize so the fade covers the screen edges completely.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
		guiTexture.enabled = true;
		fadeSpeed = speed;
		nextLevel = level;
	}
	
	public void  Update (){
		if(fadeSpeed != 0){
			Color fadeColor = guiTexture.color;
			fadeColor.a += fadeSpeed * Time.deltaTime;
			guiTexture.color = fadeColor;
			if(fadeSpeed < 0 && fadeColor.a <= 0){
				fadeSpeed = 0;
				guiTexture.enabled = false;
			}else if(fadeSpeed > 0 && fadeColor.a >= 1){
				fadeSpeed = 0;
				Application.LoadLevel(nextLevel);
			}
		}
	}
}
