/*
 * Projects this object's position into viewport space every frame and moves the logo there. The
 * logo shows only when the point is in front of the camera (z > 0) and showLogo has been called.
 */
using System;
using UnityEngine;

[Serializable]
public class overworldLogo : MonoBehaviour {
	public GUITexture logo;
	public bool logoShown;
	
	public void  Update (){
		logo.transform.position = Camera.main.WorldToViewportPoint(transform.position);
		if(logo.transform.position.z > 0 && logoShown){
			logo.enabled = true;
		}else{
			logo.enabled = false;
		}
	}
	
	public void  showLogo (){
		logoShown = true;
	}
	
	public void  hideLogo (){
		logoShown = false;
	}
}
