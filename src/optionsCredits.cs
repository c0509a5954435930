/*
 * A menu entry for option state 1, item 4 in the shared PlayerPrefs menu state. It tints itself
 * while selected, and a click or Jump sends ChangeState 3 to optionsParent.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsCredits : MonoBehaviour {
	public GameObject optionsParent;
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 1 && PlayerPrefs.GetInt("globalOptionItem",1) == 4){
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
		// Hovering makes this the selected item, which Update then highlights.
		PlayerPrefs.SetInt("globalOptionItem",4);
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnMouseDown (){
		optionsParent.SendMessage("ChangeState",3);
	}
}
