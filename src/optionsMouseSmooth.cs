/*
 * Toggles mouse smoothing, stored in the PlayerPrefs key optionsMouseSmooth, which defaults to on,
 * and updates the label. The item is selected at option state 2, item 6.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsMouseSmooth : MonoBehaviour {
	public void  Start (){
		if(PlayerPrefs.GetInt("optionsMouseSmooth",1) == 1){
			guiText.text = "Mouse Smoothing [on]";
		}else{
			guiText.text = "Mouse Smoothing [off]";
		}
	}
	
	public void  OnMouseDown (){
		if(PlayerPrefs.GetInt("optionsMouseSmooth",1) == 0){
			guiText.text = "Mouse Smoothing [on]";
			PlayerPrefs.SetInt("optionsMouseSmooth",1);
		}else{
			guiText.text = "Mouse Smoothing [off]";
			PlayerPrefs.SetInt("optionsMouseSmooth",0);
		}
		// UpdateSmoothing is sent to the main camera and its parent, and DontRequireReceiver lets
		// objects without that method ignore it. The camera must have a parent transform for the
		// second call.
		Camera.main.gameObject.SendMessage("UpdateSmoothing",SendMessageOptions.DontRequireReceiver);
		Camera.main.gameObject.transform.parent.gameObject.SendMessage("UpdateSmoothing",SendMessageOptions.DontRequireReceiver);
	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 2 && PlayerPrefs.GetInt("globalOptionItem",1) == 6){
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
	
	public void  OnGUI (){
	}
}
