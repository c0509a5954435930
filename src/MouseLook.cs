using System;
using UnityEngine;

/// <summary>
/// The player's copy (axes MouseX) turns the body about y by mouse X; the camera's copy (axes
/// MouseY) pitches by mouse Y, negated when inverted. A touch drag handed in by SetInput adds to
/// the mouse. With smoothing on ("optionsMouseSmooth", default 1) the input of the last frames is
/// averaged.
/// </summary>
[Serializable]
public class MouseLook : MonoBehaviour {
	public enum RotationAxes { MouseX, MouseY }
	public RotationAxes axes = RotationAxes.MouseX;
	public float sensitivityX = 6;
	public float sensitivityY = 6;
	public bool inverted = false;
	
	private bool smoothing = true;
	private Vector2 touchInput = Vector2.zero;
	private Vector2[] lastInputs = new Vector2[5];
	private int lastIndex = 0;
	private float pitch = 0;
	
	public void  Start (){
		UpdateSmoothing();
	}
	
	public void  UpdateSmoothing (){
		smoothing = PlayerPrefs.GetInt("optionsMouseSmooth",1) == 1;
	}
	
	/// <summary>A touch drag in pixels a frame, scaled by 0.1 a pixel as the engine scales the mouse axes.</summary>
	public void  SetInput ( Vector2 newInput  ){
		touchInput = new Vector2(newInput.x * 0.1f, newInput.y * 0.1f);
	}
	
	public void  Update (){
		Vector2 input = new Vector2(Input.GetAxis("Mouse X") + touchInput.x, Input.GetAxis("Mouse Y") + touchInput.y);
		lastInputs[lastIndex] = input;
		lastIndex = (lastIndex + 1) % lastInputs.Length;
		if(smoothing){
			input = Vector2.zero;
			foreach(Vector2 lastInput in lastInputs){
				input.x += lastInput.x / lastInputs.Length;
				input.y += lastInput.y / lastInputs.Length;
			}
		}
		Vector3 angles = transform.localEulerAngles;
		if(axes == RotationAxes.MouseX){
			transform.localEulerAngles = new Vector3(angles.x, angles.y + input.x * sensitivityX, angles.z);
		}else{
			if(inverted){
				pitch -= input.y * sensitivityY;
			}else{
				pitch += input.y * sensitivityY;
			}
			// Kept short of straight up and down, so that the view never turns over.
			pitch = Mathf.Clamp(pitch, -80, 80);
			transform.localEulerAngles = new Vector3(-pitch, angles.y, angles.z);
		}
	}
}
