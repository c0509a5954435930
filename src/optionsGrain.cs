/*
 * Toggles the main camera's NoiseEffect component at option state 2, item 2, and saves the result
 * as globalGrain 1 or 0. OnGUI shows the matching tick.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsGrain : MonoBehaviour {
	public Texture2D[] tickOptions;
	
	public void  OnMouseDown (){
		NoiseEffect grain = (NoiseEffect)Camera.main.GetComponent("NoiseEffect");
		// The new state comes from the component itself rather than from globalGrain, so the saved
		// pref follows whatever the camera currently has.
		var active = grain.enabled;
		active = !active;
		grain.enabled = active;
		if(active){
			PlayerPrefs.SetInt("globalGrain",1);
		}else{
			PlayerPrefs.SetInt("globalGrain",0);
		}
	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 2 && PlayerPrefs.GetInt("globalOptionItem",1) == 2){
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
	
	public void  OnGUI (){
		if(guiText.enabled){
			// The tick reads the live component every GUI pass and sits 10 px above the centre,
			// one row below the fullscreen tick.
			NoiseEffect grain = (NoiseEffect)Camera.main.GetComponent("NoiseEffect");
			if(grain.enabled){
				GUI.DrawTexture (new Rect(Screen.width/2 + 160,Screen.height/2 - 10,16,16), tickOptions[1]);
			}else{
				GUI.DrawTexture (new Rect(Screen.width/2 + 160,Screen.height/2 - 10,16,16), tickOptions[0]);
			}
		}
	}
}
