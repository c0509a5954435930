/*
 * A hint panel item at option state 4, item 1. SetHints stores a list of hints and turns revealing
 * on, and each later click or Jump reveals one more, up to three. DisableHints switches the text
 * to a no-hints message.
 */
using System;
using UnityEngine;

[Serializable]
public class optionsHintsReveal : MonoBehaviour {
	string[] hints;
	
	private bool hintsRunning = false;
	private int hintsRevealed = 0;
	
	public void  OnMouseOver (){
		PlayerPrefs.SetInt("globalOptionItem",1);
	}
	
	public void  OnMouseExit (){
	}
	
	public void  Update (){
		if(guiText.enabled){
			if(PlayerPrefs.GetInt("globalOptionState",1) == 4 && PlayerPrefs.GetInt("globalOptionItem",1) == 1){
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
		// Clicks do nothing until SetHints has run, and the count stops at three, so hints needs
		// at least three entries.
		if(hintsRunning && hintsRevealed < 3){
			++hintsRevealed;
			UpdateText();
		}
	}
	
	public void  SetHints ( string[] newHints  ){
		hints = newHints;
		hintsRunning = true;
		UpdateText();
	}
	
	public void  UpdateText (){
		if(hintsRunning == true){
			// Starting from null works because C# string concatenation treats null as empty. For
			// example, hintsRevealed 1 gives hints[0], a blank line, and then "Click to reveal
			// hint 2".
			string hintTextS = null;
			var nextHint = hintsRevealed + 1;
			if(hintsRevealed > 0){
				hintTextS += hints[0] + "\n\n";
			}
			if(hintsRevealed > 1){
				hintTextS += hints[1] + "\n\n";
			}
			if(hintsRevealed > 2){
				hintTextS += hints[2] + "\n\n";
			}
			if(hintsRevealed < 3){
				hintTextS += "Click to reveal hint " + nextHint;
			}
			guiText.text = hintTextS;
		}else{
			guiText.text = "No hints available for this room";
		}
	}
	
	public void  DisableHints (){
		hintsRunning = false;
		UpdateText();
	}
}
