/*
 * Drives the overworld scene from saved progress. Start fades in, places the player according to
 * globalLastLevel, and records this scene as the new last level. When globalBeamLocked is 1 it
 * unlocks the tower, its road and a fog clear-out, and when globalTeleporter is 1 it lights the
 * teleporter. Update thins the animated fog and carries the player along the tower road, while the
 * trigger callbacks start scene fades or toggle the logo and road state.
 */
using System;
using UnityEngine;

[Serializable]
public class overworldLogic : MonoBehaviour {
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	
	public GameObject helpCard;					// Instructions sheet
	
	public bool showTitle;
	public bool animateFog;
	
	public GameObject[] towerRoadElements;
	
	private bool onRoad;
	
	public void  Start (){
	 	PlayerPrefs.SetInt("DemoMode",0); 
		
		GameObject.Find("Faders").SendMessage("fadeinWhite");
		
		// Get the view settings from last level
		string last = PlayerPrefs.GetString("globalLastLevel");
		// Index 0 of startingPosition and startingRotation is not read here. An unknown or empty
		// last level keeps the scene's own placement and shows the title and help card.
		if(last == "LighthouseLibrary"){
			transform.position = startingPosition[1];
			transform.localEulerAngles = startingRotation[1];	
		}else if(last == "LensRoom"){
			transform.position = startingPosition[2];
			transform.localEulerAngles = startingRotation[2];				
		}else if(last == "TowerTeleport"){
			transform.position = startingPosition[3];
			transform.localEulerAngles = startingRotation[3];				
		}else{
			showTitle = true;
			helpCard.guiTexture.enabled = true;
			helpCard.animation.Play("HelpCard");
		}
		
		// Set this as the new last level
		PlayerPrefs.SetString("globalLastLevel",Application.loadedLevelName);
		
		// Defaults to 0, so the tower stays closed until the lens room locks the beam.
		if(PlayerPrefs.GetInt("globalBeamLocked",0) == 1){
			// Destroy gate
			Destroy(GameObject.Find("TowerWall"));
			// Show tower model
			GameObject.Find("TowerMesh").renderer.enabled = true;
			// Turn on particles
			GameObject.Find("ParticleCloud").particleEmitter.emit = true;
			GameObject.Find("ParticleStream").particleEmitter.emit = true;
			towerRoadElements[0].particleEmitter.emit = true;
			// Add road bits
			towerRoadElements[1].renderer.enabled = true;
			towerRoadElements[2].renderer.enabled = true;
			// The fog animates only on the first visit after unlocking; later visits jump straight
			// to the final density.
			if(PlayerPrefs.GetInt("globalTowerVisible",0)==1){
				RenderSettings.fogDensity = 0.001f;
			}else{
				animateFog = true;
				PlayerPrefs.SetInt("globalTowerVisible",1);
			}
		}
		// If we have done all in the mirror trial object light above teleport pad		
		if(PlayerPrefs.GetInt("globalTeleporter",0) == 1){
			GameObject.Find("particleTeleporter").particleEmitter.emit = true;
		}
	}
	
	public void  Update (){
		if(animateFog){
			// Density drops by 0.001 per second and clamps at 0.001, so starting from 0.011 the
			// clear-out takes about ten seconds.
			RenderSettings.fogDensity -= 0.001f*Time.deltaTime;
			if(RenderSettings.fogDensity<=0.001f){								// We fly towards 0.001
				animateFog = false;
				RenderSettings.fogDensity = 0.001f;
			}
		}
		if(onRoad){
			Vector3 roadPosition = transform.position;
			// While inside triggerTowerRoad, the player moves 50 units per second along world z.
			roadPosition.z += 50*Time.deltaTime;
			transform.position = roadPosition;
		}
	}
	
	public void  OnTriggerEnter ( Collider other  ){
		var name = other.name;
		if(name == "triggerLighthouseEntrance"){
			GameObject.Find("Faders").SendMessage("fadeoutBlack","LighthouseLibrary");	
		}else if(name == "triggerEnterTower"){
			GameObject.Find("Faders").SendMessage("fadeoutBlack","TowerEntranceV4");			
		}else if(name == "triggerTeleport"){
			// The teleport pad works only after globalTeleporter is set.
			if(PlayerPrefs.GetInt("globalTeleporter",0)==1){	
				GameObject.Find("Faders").SendMessage("fadeoutWhite","TowerTeleport");
			}
		}else if(name == "triggerLogoArea"){
			if(showTitle){
				GameObject.Find("LogoPoint").SendMessage("showLogo");
			}
		}else if(name == "triggerSpeedBox"){
			// triggerSpeedBox is matched only to stop further checks and has no effect here.
			return;
		}else if(name == "triggerTowerRoad"){
			onRoad = true;
		}
	}
	
	public void  OnTriggerExit ( Collider other  ){
		var name = other.name;
		
		if(name == "triggerSpeedBox"){
			return;
		}else if(name == "triggerLogoArea"){
			if(showTitle){
				GameObject.Find("LogoPoint").SendMessage("hideLogo");
			}
		}else if(name == "triggerTowerRoad"){
			onRoad = false;
		}
	}
}
