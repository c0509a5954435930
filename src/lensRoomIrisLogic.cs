/*
 * Links a pushable object's speed to a drag sound and its x position to the iris opening; reaching
 * triggerIris locks the object and sends IrisOpen to the player.
 */
using System;
using UnityEngine;

[Serializable]
public class lensRoomIrisLogic : MonoBehaviour {

	public float currentSpeed;
	public GameObject dragSound;
	public bool movable = true;
	public GameObject iris;
	public float ratio;

	public virtual void Update()
	{
		if (movable)
		{
			currentSpeed = transform.rigidbody.velocity.magnitude;
			if (currentSpeed > 0)
			{
				dragSound.audio.volume = transform.rigidbody.velocity.magnitude;
			}
		}
		// An x of -13 gives 0, -17.5 gives 0.5, and -22 or lower is capped at 1; speed 0 holds the
		// clip frozen at that pose.
		ratio = (7 - (transform.position.x + 20)) / 9;
		if (ratio > 1)
		{
			ratio = 1;
		}
		iris.animation["IrisOpen"].time = iris.animation["IrisOpen"].length * ratio;
		iris.animation["IrisOpen"].speed = 0;
		iris.animation.Play("IrisOpen");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		switch (other.name)
		{
			case "triggerIris":
			{
				GameObject.Find("soundHit1").audio.Play();
				movable = false;
				UnityEngine.Object.Destroy(transform.rigidbody);
				dragSound.audio.volume = 0;
				GameObject.Find("First Person Controller").SendMessage("IrisOpen");
				break;
			}
		}
	}
}
