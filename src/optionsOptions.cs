/*
 * A menu entry at option state 1, item 2. It highlights itself when selected, and a click or Jump
 * sends ChangeState 2 to optionsParent. State 2 is the one the settings toggles here check.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsOptions : MonoBehaviour {
	public GameObject optionsParent;
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 1 && PlayerPrefs.GetInt("globalOptionItem",1) == 2){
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
		PlayerPrefs.SetInt("globalOptionItem",2);
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnMouseDown (){
		optionsParent.SendMessage("ChangeState",2);
	}
}
