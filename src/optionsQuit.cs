/*
 * The Quit item at option state 1, item 6. It saves the current scene name as globalLastLevel and
 * then quits.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsQuit : MonoBehaviour {
	public void  OnMouseDown (){
		// This saved name is what overworldLogic reads to choose a starting position.
		PlayerPrefs.SetString("globalLastLevel",Application.loadedLevelName);
		Application.Quit();
   	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 1 && PlayerPrefs.GetInt("globalOptionItem",1) == 6){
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
		PlayerPrefs.SetInt("globalOptionItem",6);
	}
	
	public void  OnMouseExit (){
	}
}
