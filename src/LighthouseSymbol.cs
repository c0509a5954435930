using UnityEngine;
using System.Collections;

/// <summary>
/// The lighthouse's symbol HUD on "LighthouseSymbol", working as GardenSymbol does: pieces[0] is
/// the background and pieces[i] shows the find saved under pieceFlags[i - 1], so pieces needs one
/// entry more than pieceFlags.
/// </summary>
[System.Serializable]
public class LighthouseSymbol : MonoBehaviour {
	
	public GUITexture[] pieces;
	
	protected string[] pieceFlags = { "globalWaterPuzzle", "globalMazeKeyState" };
	
	private bool[] activePieces;
	
	private bool fading = false;
	
	private int fadeObject;
	
	// look for past finds
	public virtual void Start (){
		activePieces = new bool[pieceFlags.Length];
		for (int i = 0; i < pieceFlags.Length; i++) {
			activePieces[i] = PlayerPrefs.GetInt(pieceFlags[i], 0) == 1;
		}
	}
	
	// The new piece fades in to the same 0.5 cap as GardenSymbol's, in 3 s.
	public virtual void Update (){
		if (fading == true) {
			Color fadeColor = pieces[fadeObject].color;
			fadeColor.a = Mathf.Min(fadeColor.a + Time.deltaTime / 6, .5f);
			pieces[fadeObject].color = fadeColor;
			if (fadeColor.a >= .5f) {
				fading = false;
			}
		}
	}
	
	/// <summary>
	/// newSymbol is a pieces index from 1 to pieceFlags.Length.
	/// </summary>
	public virtual IEnumerator  revealSymbol ( int newSymbol  ){
		showSymbol();
		yield return new WaitForSeconds(1);
		// fade in the new symbol
		fading = true;
		fadeObject = newSymbol;
		pieces[fadeObject].enabled = true;
		Color symbolColor = pieces[fadeObject].color;
		symbolColor.a = 0f;
		pieces[fadeObject].color = symbolColor;
		activePieces[fadeObject - 1] = true;
		yield return new WaitForSeconds(4);
		hideSymbols();
	}
	
	public virtual  void  showSymbol (){
		// turn on the background and the pieces found so far
		pieces[0].enabled = true;
		for (int i = 0; i < activePieces.Length; i++) {
			if (activePieces[i] == true) {
				pieces[i + 1].enabled = true;
			}
		}
	}
	
	public virtual  void  hideSymbols (){
		foreach (GUITexture piece in pieces) {
			piece.enabled = false;
		}
	}
}
