using UnityEngine;

/// <summary>
/// The tower's symbol HUD on "TowerBrain": as LighthouseSymbol, with the four upper rooms' finds.
/// </summary>
[System.Serializable]
public class TowerSymbol : LighthouseSymbol {
	
	public TowerSymbol (){
		pieceFlags = new string[] { "globalTowerLuck", "globalTowerSkill", "globalTowerLabour", "globalTowerLogic" };
	}
}
