/*
 * A mouse-invert toggle at option state 2, item 3. Start applies the saved globalInvert pref to
 * the main camera's MouseLook, where a missing key reads as 0, meaning not inverted. Clicks flip
 * the flag and save 1 or 0, and OnGUI draws the matching tick.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsMouseInvert : MonoBehaviour {
public Texture2D[] tickOptions;
	
	public void  Start (){
		MouseLook mL = (MouseLook)Camera.main.GetComponent("MouseLook");
		if(PlayerPrefs.GetInt("globalInvert") == 1){
			mL.inverted = true;
		}else{
			mL.inverted = false;
		}
	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 2 && PlayerPrefs.GetInt("globalOptionItem",1) == 3){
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
		MouseLook mouseLook = (MouseLook)Camera.main.GetComponent("MouseLook");
		// The toggle starts from the component's live inverted flag, not from the pref, and then
		// writes the pref to match.
		bool active = mouseLook.inverted;
		active = !active;
		mouseLook.inverted = active;
		if(active){
			PlayerPrefs.SetInt("globalInvert",1);
		}else{
			PlayerPrefs.SetInt("globalInvert",0);
		}
	}
	
	public void  OnMouseOver (){
		PlayerPrefs.SetInt("globalOptionItem",3);	
	}
	
	public void  OnMouseExit (){
	}
	
	public void  OnGUI (){
		if(guiText.enabled){
			MouseLook mL = (MouseLook)Camera.main.GetComponent("MouseLook");
			if(mL.inverted){
				// The tick is drawn 25 px below the centre, the lowest of the three tick rows.
				GUI.DrawTexture (new Rect(Screen.width/2 + 160,Screen.height/2 + 25,16,16), tickOptions[1]);
			}else{
				GUI.DrawTexture (new Rect(Screen.width/2 + 160,Screen.height/2 + 25,16,16), tickOptions[0]);
			}
		}
	}
}
