using UnityEngine;
using System.Collections;

/// <summary>
/// Mobile input comes from the iphoneControls component added in Start, which feeds
/// SetMoveDirection and SetJump instead of cInput.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]
public class FPSInputController : MonoBehaviour {
	
	private CharacterMotor motor;
	
	private Vector3 iphoneDirection = Vector3.zero;
	private Vector3 directionVector = Vector3.zero;	
	private bool iphoneJump = false;

	/// <summary>
	/// Holds Vector3.zero until the first save, so a fall before then returns the player to the
	/// world origin.
	/// </summary>
	private Vector3 lastGoodPosition;
	private float groundCounter = 0.0f;
	
	public GameObject gridParticle;
	public AudioClip gridSound;
	
	private AudioSource netSound;
	private bool playSound = false;
	
	// Use this for initialization
	
	public virtual void Awake (){
			motor = GetComponent<CharacterMotor>();
			
	}
	
	public virtual void Start (){
		
		// If we're running on iphone, add the iphonecontrol script
		// this script will then set our direction vector
		if (Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android) {
			// On these platforms Update leaves directionVector alone, so only SetMoveDirection
			// changes it.
			gameObject.AddComponent ("iphoneControls");
			// Destroy pc help card
			Destroy(GameObject.Find("HelpCard"));
			
		}
		
		if (gridSound != null) {
			netSound = (AudioSource)gameObject.AddComponent("AudioSource");
			netSound.clip = gridSound;
			playSound = true;
		}
		
	}
	
	public virtual void SetMoveDirection (Vector3 moveDir) {
		// Used by iphone control script
		directionVector = moveDir;
	}
	
	public virtual void SetJump (bool currentJump) {
		iphoneJump = currentJump;
	}
	
	// Update is called once per frame
	public virtual void Update (){
		
		
		
		// If we're on flat ground for over a second, remember the position
		if (motor.grounded == true) {
			groundCounter += Time.deltaTime;
			// The counter is not reset while airborne, so grounded time adds up across separate
			// landings.
			if (groundCounter > 1) {
				groundCounter = 0;
				lastGoodPosition = transform.position;
			}
			
		}
		
			
		float horizontalMove = 0.0f;
		float verticalMove = 0.0f;
		
		if (Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android) {
			// iphonecontrol script handles this
		} else { 
			
			horizontalMove = cInput.GetAxis("Horizontal Movement Keys");
			verticalMove = cInput.GetAxis("Vertical Movement Keys");
			if (cInput.GetKey("Mouse Forward")) {
				verticalMove = 1.0f;
			}
			
			// A non-zero joystick axis replaces the key or mouse value, so the joystick wins when
			// both are used.
			if (cInput.GetAxis("Horizontal Movement Joystick") != 0) {
				horizontalMove = (cInput.GetAxis("Horizontal Movement Joystick"));
			}
			
			if (cInput.GetAxis("Vertical Movement Joystick") != 0) {
				verticalMove = cInput.GetAxis("Vertical Movement Joystick");
			}
			
			
			// Get the input vector from kayboard or analog stick
			directionVector = new Vector3(horizontalMove, 0, verticalMove);
			
			// Skipping the zero vector avoids dividing by a zero length.
			if (directionVector != Vector3.zero) {
				// Get the length of the direction vector and normalize it
				float directionLength = directionVector.magnitude;
				// After normalizing, the clamped length is squared, so a half-tilted stick (0.5)
				// moves at 0.25 speed while full input stays at 1.
				directionVector = directionVector / directionLength;
				
				// Make sure the length is no bigger than 1
				directionLength = Mathf.Min(1, directionLength);
				
				// Make the input vector more sensitive fuck it 
				directionLength = directionLength * directionLength;
				
				
				// Multiply the normalized direction vector by the modified length
				directionVector = directionVector * directionLength;
			}
		
		
			
		}
		
		// Calculate the move direction in world space
		
		motor.inputMoveDirection = transform.rotation * directionVector;
		
		if (Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android){
			motor.inputJump = iphoneJump;
		} else {
			// Set the jump bool
			motor.inputJump = cInput.GetKey("Jump") || cInput.GetKey("Mouse Jump") || cInput.GetKey("Joystick Jump");
		}
	}
	
	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine. The fall sequence is three pulses
	/// 0.5 s apart, each with particles, sound and a 3-unit upward velocity, then a fade and the
	/// move back, about 2 s in all.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other){
		string otherName = other.name;
		

		if (otherName == "spawnPlane") {
			
			yield return new WaitForSeconds (0.5f);
			Instantiate(gridParticle, transform.position, Quaternion.identity);
			if (playSound)
				audio.Play();
			
			motor.SetVelocity(new Vector3(0, 3, 0));
			
			yield return new WaitForSeconds (0.5f);
			
			Instantiate(gridParticle, transform.position, Quaternion.identity);
			if (playSound)
				audio.Play();
			
			motor.SetVelocity(new Vector3(0, 3, 0));
			
			yield return new WaitForSeconds (0.5f);
			
			Instantiate(gridParticle, transform.position, Quaternion.identity);
			if (playSound)
				audio.Play();
			
			motor.SetVelocity(new Vector3(0, 3, 0));
			
			
			
			yield return new WaitForSeconds (0.5f);
			// DontRequireReceiver keeps this from erroring when no fadeinWhite handler exists.
			GameObject.Find("Faders").SendMessage("fadeinWhite", 0, SendMessageOptions.DontRequireReceiver);
			

			transform.position = lastGoodPosition;
				
			Instantiate(gridParticle, transform.position, Quaternion.identity);
				
		} else if (otherName == "restartPlane") {
			Application.LoadLevel(Application.loadedLevelName);
		}
		
	}

}
