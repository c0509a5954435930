/*
 * Toggles the main camera's DepthOfField component and saves the choice in the PlayerPrefs key
 * optionsDOF, which defaults to off. The label shows the current setting. The item is highlighted
 * and fired by Jump at option state 2, item 5.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsDOF : MonoBehaviour {
	public void  Start (){
		UpdateDOF();
		if(PlayerPrefs.GetInt("optionsDOF",0) == 1){
			guiText.text = "Depth of Field [on]";
		}else{
			guiText.text = "Depth of Field [off]";
		}
	}
	
	public void  OnMouseDown (){
		if(PlayerPrefs.GetInt("optionsDOF",0) == 0){
			guiText.text = "Depth of Field [on]";
			PlayerPrefs.SetInt("optionsDOF",1);
		}else{
			guiText.text = "Depth of Field [off]";
			PlayerPrefs.SetInt("optionsDOF",0);
		}
		UpdateDOF();
	}
	
	public void  UpdateDOF (){
		// If the camera has no DepthOfField component, this step is skipped, so the saved setting
		// and the label still change without any effect to drive.
		var DOFEffect = (DepthOfField)Camera.main.gameObject.GetComponent(typeof(DepthOfField));
		if(DOFEffect){
			if(PlayerPrefs.GetInt("optionsDOF",0) == 1){
				DOFEffect.enabled = true;
			}else{
				DOFEffect.enabled = false;
			}
		}

	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 2 && PlayerPrefs.GetInt("globalOptionItem",1) == 5){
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
		PlayerPrefs.SetInt("globalOptionItem",5);
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnGUI (){
	}
}
