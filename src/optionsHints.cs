/*
 * A menu entry at option state 1, item 3. It highlights itself when selected, and a click or Jump
 * sends ChangeState 4 to optionsParent.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsHints : MonoBehaviour {
	public GameObject optionsParent;
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 1 && PlayerPrefs.GetInt("globalOptionItem",1) == 3){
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
		// Hover selection uses the same item number that Update checks.
		PlayerPrefs.SetInt("globalOptionItem",3);
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnMouseDown (){
		optionsParent.SendMessage("ChangeState",4);
	}
}
