/*
 * Hides and locks the cursor at start, then loads the Splash scene as soon as any key is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class newIntroScript : MonoBehaviour {
	public void  Start (){
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}
	
	public void  Update (){
		if(Input.anyKey){
			Application.LoadLevel("Splash");
		}
	}
	
	public void  LoadGame (){
		Application.LoadLevel("Splash");
	}
}
