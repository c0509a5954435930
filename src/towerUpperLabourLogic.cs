/*
 * Runs a four-treadmill puzzle through an integer state. State 0 waits for a pushed cube to pass a
 * z limit, states 1 and 2 are the active puzzle (2 meaning all four treadmills are above power 9),
 * and state 3 is solved. Start finds the four treadmill components by object name, and when the
 * saved flag is set it jumps straight to the solved look and state 3. While this object stays in a
 * treadmill trigger, its movement input is fed to that treadmill; Update reads each treadmill's
 * powerLevel back to light flames, and touching the core in state 2 completes the puzzle.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class towerUpperLabourLogic : MonoBehaviour
{
	public GameObject labourCube;
	/// <summary>
	/// States: 0 before the cube passes its limit, 1 active with not every treadmill powered, 2 all
	/// four powered, 3 solved. Update changes flames and spell balls only in states 1 and 2.
	/// </summary>
	private int labourState;
	public GameObject[] labourFlames;
	private towerUpperTreadmillLogic treadmill1;
	private towerUpperTreadmillLogic treadmill2;
	private towerUpperTreadmillLogic treadmill3;
	private towerUpperTreadmillLogic treadmill4;
	public GameObject[] spellBall;
	public GameObject world;
	public Texture waterTexture;
	private CharacterMotor motor;

	public virtual void Start()
	{
		motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
		treadmill1 = (towerUpperTreadmillLogic)GameObject.Find("triggerTreadmill1").GetComponent(typeof(towerUpperTreadmillLogic));
		treadmill2 = (towerUpperTreadmillLogic)GameObject.Find("triggerTreadmill2").GetComponent(typeof(towerUpperTreadmillLogic));
		treadmill3 = (towerUpperTreadmillLogic)GameObject.Find("triggerTreadmill3").GetComponent(typeof(towerUpperTreadmillLogic));
		treadmill4 = (towerUpperTreadmillLogic)GameObject.Find("triggerTreadmill4").GetComponent(typeof(towerUpperTreadmillLogic));
		// Spell balls 1 and 2 start dark and only emit while all four treadmills are powered or
		// once the puzzle is solved; ball 0 is moved instead of emitting.
		spellBall[1].particleEmitter.emit = false;
		spellBall[2].particleEmitter.emit = false;

		if (PlayerPrefs.GetInt("globalTowerLabour", 0) == 1)
		{
			labourFlames[0].particleEmitter.emit = true;
			labourFlames[1].particleEmitter.emit = true;
			labourFlames[2].particleEmitter.emit = true;
			labourFlames[3].particleEmitter.emit = true;
			spellBall[1].particleEmitter.emit = true;
			spellBall[2].particleEmitter.emit = true;
			// Matches the end state of a fresh win, but the ball is placed at y 4.8 at once
			// instead of tweened, and state 3 keeps Update from turning the flames back off.
			spellBall[0].transform.position = new Vector3(spellBall[0].transform.position.x, 4.8f, spellBall[0].transform.position.z);
			world.renderer.materials[2].mainTexture = waterTexture;
			AnimatedUVs animatedFloor = (AnimatedUVs)world.GetComponent("AnimatedUVs");
			animatedFloor.enabled = true;
			labourState = 3;
		}
	}

	public virtual void Update()
	{
		if (labourState == 0)
		{
			// Once the cube is past z -134.6, removing its rigidbody stops physics from moving it
			// further; the check runs only in state 0, so the sound plays once.
			if (labourCube.transform.position.z < -134.6f)
			{
				labourState = 1;
				UnityEngine.Object.Destroy(labourCube.rigidbody);
				GameObject.Find("sndGo").audio.Play();
			}
		}

		if (labourState == 1 || labourState == 2)
		{
			// Each flame follows its own treadmill every frame and is lit only while powerLevel is
			// above 9: 10 lights it, 9 does not.
			if (treadmill1.powerLevel > 9)
			{
				labourFlames[0].particleEmitter.emit = true;
			}

			else
			{
				labourFlames[0].particleEmitter.emit = false;
			}

			if (treadmill2.powerLevel > 9)
			{
				labourFlames[1].particleEmitter.emit = true;
			}

			else
			{
				labourFlames[1].particleEmitter.emit = false;
			}

			if (treadmill3.powerLevel > 9)
			{
				labourFlames[2].particleEmitter.emit = true;
			}

			else
			{
				labourFlames[2].particleEmitter.emit = false;
			}

			if (treadmill4.powerLevel > 9)
			{
				labourFlames[3].particleEmitter.emit = true;
			}

			else
			{
				labourFlames[3].particleEmitter.emit = false;
			}

			if (labourState == 1 || labourState == 2)
			{
				// All four must be above 9 in the same frame. If any one drops back, the state
				// returns to 1 and the spell balls go dark, so the core only works while the full
				// set stays powered.
				if (treadmill1.powerLevel > 9 && treadmill2.powerLevel > 9 && treadmill3.powerLevel > 9 && treadmill4.powerLevel > 9)
				{
					labourState = 2;
					spellBall[1].particleEmitter.emit = true;
					spellBall[2].particleEmitter.emit = true;
				}

				else
				{
					labourState = 1;
					spellBall[1].particleEmitter.emit = false;
					spellBall[2].particleEmitter.emit = false;
				}
			}
		}
	}

	/// <summary>
	/// Unity runs this as a coroutine, which lets the floor texture swap wait for the 2-second
	/// tween of spellBall[0] to finish.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		switch (other.name)
		{
			case "triggerCore":
				if (labourState == 2)
				{
					GameObject.Find("sndWin").audio.Play();
					labourFlames[0].particleEmitter.emit = true;
					labourFlames[1].particleEmitter.emit = true;
					labourFlames[2].particleEmitter.emit = true;
					labourFlames[3].particleEmitter.emit = true;
					// With the state set to 3 below, OnTriggerStay stops writing power, because it
					// only acts in states 1 and 2, so these zeroed inputs stay zero.
					treadmill1.inputPower = 0;
					treadmill2.inputPower = 0;
					treadmill3.inputPower = 0;
					treadmill4.inputPower = 0;
					GameObject.Find("TowerBrain").SendMessage("revealSymbol", 3);
					// Start reads this saved flag to restore the solved state on later loads.
					PlayerPrefs.SetInt("globalTowerLabour", 1);
					labourState = 3;
					spellBall[1].particleEmitter.emit = true;
					spellBall[2].particleEmitter.emit = true;
					iTween.MoveTo(spellBall[0], iTween.Hash("y", 4.8f, "time", 2, "easetype", iTween.EaseType.linear));
					yield return new WaitForSeconds(2);
					world.renderer.materials[2].mainTexture = waterTexture;
					AnimatedUVs animatedFloor = (AnimatedUVs)world.GetComponent("AnimatedUVs");
					animatedFloor.enabled = true;
				}

				break;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		switch (other.name)
		{
			case "triggerTreadmill1":
				if (labourState == 1 || labourState == 2)
				{
					// Power is the length of the motor's move input, so standing still on a
					// treadmill feeds 0.
					treadmill1.inputPower = motor.inputMoveDirection.magnitude;
				}

				break;

			case "triggerTreadmill2":
				if (labourState == 1 || labourState == 2)
				{
					treadmill2.inputPower = motor.inputMoveDirection.magnitude;
				}

				break;

			case "triggerTreadmill3":
				if (labourState == 1 || labourState == 2)
				{
					treadmill3.inputPower = motor.inputMoveDirection.magnitude;
				}

				break;

			case "triggerTreadmill4":
				if (labourState == 1 || labourState == 2)
				{
					treadmill4.inputPower = motor.inputMoveDirection.magnitude;
				}

				break;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		switch (other.name)
		{
			// Leaving a trigger zeroes that treadmill's input in any state, so power is supplied
			// only while this object stays inside.
			case "triggerTreadmill1":
				treadmill1.inputPower = 0;
				break;

			case "triggerTreadmill2":
				treadmill2.inputPower = 0;
				break;

			case "triggerTreadmill3":
				treadmill3.inputPower = 0;
				break;

			case "triggerTreadmill4":
				treadmill4.inputPower = 0;
				break;
		}
	}

	public virtual void Main()
	{
	}
}
