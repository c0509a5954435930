/*
 * Shows a symbol built from GUI texture pieces: a background at index 0 and three parts at 1 to 3,
 * each drawn only when its saved garden flag is set. Start loads the three flags from PlayerPrefs
 * into activePieces. revealSymbol shows the known parts, then after one second marks a new part as
 * found and lets Update fade it in, and it hides everything four seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GardenSymbol : MonoBehaviour {
	
	public GUITexture[] pieces;
	
	/// <summary>
	/// Index i here controls pieces[i + 1], so each flag sits one step behind its texture.
	/// </summary>
	private bool[] activePieces = new bool[3];
	
	
	private bool fading = false;
	
	private int fadeObject;
	
	// Use this for initialization
	public virtual void Start (){
		
		// look for past garden finds
		if (PlayerPrefs.GetInt("globalGardenTempleWater", 0) == 1) {
			activePieces[0] = true;
		} else
			activePieces[0] = false;
		
		if (PlayerPrefs.GetInt("globalGardenTempleEarth", 0) == 1) {
			activePieces[1] = true;
		} else
			activePieces[1] = false;
		
		
		if (PlayerPrefs.GetInt("globalGardenTempleLife", 0) == 1) {
			activePieces[2] = true;
		} else
			activePieces[2] = false;
		
	}
	
	// Update is called once per frame
	public virtual void Update (){
		
		
		if (fading == true) {
			Color fadeColor = pieces[fadeObject].guiTexture.color;
			// Alpha rises one sixth per second, so going from 0 to the 0.5 cap takes about three
			// seconds, which ends before revealSymbol hides the symbol.
			fadeColor.a += Time.deltaTime / 6;
			pieces[fadeObject].guiTexture.color = fadeColor;
			if (pieces[fadeObject].guiTexture.color.a >= .5f) {
				fading = false;
				fadeColor = pieces[fadeObject].guiTexture.color;
				fadeColor.a = .5f;
				pieces[fadeObject].guiTexture.color = fadeColor;
			}
		}
		
		
		
		
		
	}
	
	/// <summary>
	/// newSymbol is a pieces index and must be 1 to 3, because activePieces[newSymbol - 1] is set
	/// below.
	/// </summary>
	public virtual IEnumerator  revealSymbol ( int newSymbol  ){
		
		showSymbol();
		yield return new WaitForSeconds(1);
		// fade in the new symbol
		fading = true;
		fadeObject = newSymbol;
		pieces[fadeObject].enabled = true;
		Color symbolColor = pieces[fadeObject].guiTexture.color;
		// Zero alpha makes the piece start invisible, so Update can fade it in.
		symbolColor.a = 0f;
		pieces[fadeObject].guiTexture.color = symbolColor;
		activePieces[fadeObject - 1] = true;
		yield return new WaitForSeconds(4);
		hideSymbols();

		
	}
	
	public virtual  void  showSymbol (){
		// turn on the background symbol piece
		pieces[0].enabled = true;
		
		if (activePieces[0] == true) {
			pieces[1].enabled = true;
		}
		if (activePieces[1] == true) {
			pieces[2].enabled = true;
		}
		if (activePieces[2] == true) {
			pieces[3].enabled = true;
		}
		
	}
	
	public virtual  void  hideSymbols (){
		// turn off all symbol pieces
		pieces[0].enabled = false;
		
		
		pieces[1].enabled = false;
		
		
		pieces[2].enabled = false;
		
		
		pieces[3].enabled = false;
	}
}
