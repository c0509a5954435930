/*
 * A fullscreen toggle at option state 2, item 1. A click or Jump flips Screen.fullScreen, and
 * OnGUI draws a tick box beside the label.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsFullscreen : MonoBehaviour {
	public Texture2D[] tickOptions;
	
	public void  OnMouseDown (){
		Screen.fullScreen = !Screen.fullScreen;
	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 2 && PlayerPrefs.GetInt("globalOptionItem",1) == 1){
				guiText.material.color = new Color(0.6f,0.6f,0.3f);
				if(Input.GetButtonDown("Jump")){
					OnMouseDown();
				}
			}else{
				guiText.material.color = new Color(1,1,1);
			}
	
		}
	}
	
	public void  OnMouseOver (){
		PlayerPrefs.SetInt("globalOptionItem",1);
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnGUI (){
		if(guiText.enabled){
			if(Screen.fullScreen){
				// tickOptions[1] is drawn in fullscreen and tickOptions[0] otherwise, in a 16x16
				// box placed 160 px right of and 45 px above the screen centre.
				GUI.DrawTexture (new Rect(Screen.width/2 + 160,Screen.height/2 - 45,16,16), tickOptions[1]);
			}else{
				GUI.DrawTexture (new Rect(Screen.width/2 + 160,Screen.height/2 - 45,16,16), tickOptions[0]);
			}
		}
	}
}
