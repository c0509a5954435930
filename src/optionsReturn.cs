/*
 * The Return item at option state 1, item 1. It highlights when selected, and a click or Jump
 * sends HideScreen to optionsParent.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsReturn : MonoBehaviour {
	public GameObject optionsParent;
	
	public void  OnMouseDown (){
		optionsParent.SendMessage("HideScreen");
	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 1 && PlayerPrefs.GetInt("globalOptionItem",1) == 1){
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
		// Hovering makes this item the selected one, which Update then highlights.
		PlayerPrefs.SetInt("globalOptionItem",1);
	}
	
	public void  OnMouseExit (){
	}
}
