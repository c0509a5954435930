using System;
using UnityEngine;

/// <summary>
/// The lighthouse's secret runes on "RuneQuest": rune i stands for the flag
/// "globalLighthouseSecret" + (i + 1).
/// </summary>
[Serializable]
public class runeQuestLogic : MonoBehaviour {
	public Light[] runeLights;
	
	/// <summary>
	/// Lights the runes found so far and the new one, which the rooms save just after calling this.
	/// </summary>
	public void  ShowLights ( int newRune  ){
		for(int i = 0; i < runeLights.Length; i++){
			runeLights[i].enabled = i == newRune || PlayerPrefs.GetInt("globalLighthouseSecret" + (i + 1),0) == 1;
		}
	}
}
