using System;
using UnityEngine;

[Serializable]
public class pagodaPathLogic : MonoBehaviour {
	public void  Start (){
	
		// The key defaults to 0, so the path stays dry until it is set. Every object named here
		// must exist in the scene.
		if(PlayerPrefs.GetInt("globalGardenTempleWater",0) == 1){
			// When set, the rain and splash emitters start, the ripple and water meshes become
			// visible, and the rain loop plays.
			GameObject.Find("RainFallSystem").particleEmitter.emit = true;								// "RainFallSystem"		
			GameObject.Find("particleWatersplashes1").particleEmitter.emit = true;						// "particleWatersplashes1" 
			GameObject.Find("particleWatersplashes2").particleEmitter.emit = true;						// "particleWatersplashes2" 
			GameObject.Find("RainTest-Splash").particleEmitter.emit = true;								// "RainTest-Splash"			
			GameObject.Find("RainTest-Ripples").renderer.enabled = true;								// "RainTest-Ripples"	
			GameObject.Find("WaterMesh1").renderer.enabled = true;										// "WaterMesh1" 
			GameObject.Find("WaterMesh2").renderer.enabled = true;										// "WaterMesh2"	
			GameObject.Find("sndRainLoop").audio.Play();
		}
	}
	
	public void  Update (){
	}
}
