/*
 * Cycles mouse sensitivity through 4, 6, 8 and 12, stored in the PlayerPrefs key optionsMouseLook.
 * The value is applied as horizontal sensitivity on playerObject's MouseLook and as vertical
 * sensitivity on the main camera's MouseLook. The item is selected at option state 2, item 4.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsMouseLook : MonoBehaviour {
	public GameObject playerObject;
	
	public void  Start (){
		// A missing key reads as 0, so the first run starts at 6, labelled normal.
		if(PlayerPrefs.GetInt("optionsMouseLook") == 0){
			PlayerPrefs.SetInt("optionsMouseLook",6);
		}
		UpdateStuff();
	}
	
	public void  Update (){
	if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 2 && PlayerPrefs.GetInt("globalOptionItem",1) == 4){
				guiText.material.color = new Color(0.6f,0.6f,0.3f);
				if(Input.GetButtonDown("Jump")){
					OnMouseDown();
				}
			}else{
				guiText.material.color = new Color(1,1,1);
			}
	
		}
	}
	
	public void  OnMouseDown (){
		var current = PlayerPrefs.GetInt("optionsMouseLook");
		// Each click steps to the next level and wraps from 12 back to 4. Any other stored value
		// stays unchanged.
		if(current == 4){
			PlayerPrefs.SetInt("optionsMouseLook",6);
		}else if(current == 6){
			PlayerPrefs.SetInt("optionsMouseLook",8);
		}else if(current == 8){
			PlayerPrefs.SetInt("optionsMouseLook",12);
		}else if(current == 12){
			PlayerPrefs.SetInt("optionsMouseLook",4);
		}
		UpdateStuff();
	}
	
	public void  UpdateStuff (){
		var current = PlayerPrefs.GetInt("optionsMouseLook");
		if(current == 4){
			guiText.text = "Mouse Sensitivity [low]";
		}else if(current == 6){
			guiText.text = "Mouse Sensitivity [normal]";
		}else if(current == 8){
			guiText.text = "Mouse Sensitivity [high]";
		}else if(current == 12){
			guiText.text = "Mouse Sensitivity [highest]";
		}	
		MouseLook player = (MouseLook)playerObject.GetComponent("MouseLook");
		// The raw level becomes the sensitivity, so "high" sets both axes to 8.
		player.sensitivityX = PlayerPrefs.GetInt("optionsMouseLook");
		MouseLook camLook = (MouseLook)Camera.main.GetComponent("MouseLook");
		camLook.sensitivityY = PlayerPrefs.GetInt("optionsMouseLook");
	}
	
	public void  OnMouseOver (){
		PlayerPrefs.SetInt("globalOptionItem",4);
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnGUI (){
	}
}
