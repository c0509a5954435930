/*
 * The New Game item at option state 1, item 5. It clears globalLastLevel and loads PreSplash, or
 * AttractIntro when globalDemoMode is nonzero.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsNewGame : MonoBehaviour {
	public void  OnMouseDown (){
		// An empty last level makes overworldLogic's Start keep the default placement and show the
		// title and help card.
		PlayerPrefs.SetString("globalLastLevel",String.Empty);
		if(PlayerPrefs.GetInt("globalDemoMode",0) == 0){
			Application.LoadLevel("PreSplash");
		}else{
			Application.LoadLevel("AttractIntro");
		}
	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 1 && PlayerPrefs.GetInt("globalOptionItem",1) == 5){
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
}
