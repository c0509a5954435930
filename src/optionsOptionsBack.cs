/*
 * A Back item shared by option states 2, 3 and 4, where it is item 7, 1 and 2 respectively. A
 * click or Jump sends ChangeState 1 to optionsParent.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsOptionsBack : MonoBehaviour {
	public GameObject optionsParent;
	
	public void  Update (){
		if(guiText.enabled){
			if((PlayerPrefs.GetInt("globalOptionState",1) == 2 && PlayerPrefs.GetInt("globalOptionItem",1) == 7) 
				|| (PlayerPrefs.GetInt("globalOptionState",1) == 3 && PlayerPrefs.GetInt("globalOptionItem",1) == 1)
				|| (PlayerPrefs.GetInt("globalOptionState",1) == 4 && PlayerPrefs.GetInt("globalOptionItem",1) == 2)){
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
		// Hovering picks the item number that matches the current state, so the highlight test in
		// Update lines up; in state 3, for example, it sets item 1.
		if(PlayerPrefs.GetInt("globalOptionState",1) == 2){
			PlayerPrefs.SetInt("globalOptionItem",7);
		}
		if(PlayerPrefs.GetInt("globalOptionState",1) == 3){
			PlayerPrefs.SetInt("globalOptionItem",1);
		}
		if(PlayerPrefs.GetInt("globalOptionState",1) == 4){
			PlayerPrefs.SetInt("globalOptionItem",2);
		}
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnMouseDown (){
		optionsParent.SendMessage("ChangeState",1);
	}
}
