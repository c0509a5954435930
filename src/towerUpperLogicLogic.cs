/*
 * Drives a two-wheel combination puzzle. Each frame, the distances from this object to two pairs
 * of blocks set two values in the range 0 to 1, and those values turn two puzzle wheels and two
 * mirrored scenery wheels. logicState walks through four target angle pairs; holding a pair long
 * enough plays a sound, rotates the spinner and advances the state. The last pair solves the
 * puzzle, saves a flag and swaps the floor to animated water. State 4 freezes the wheels, and
 * Start enters it directly when the flag is already saved.
 */
using System;
using UnityEngine;
[Serializable]
public class towerUpperLogicLogic : MonoBehaviour
{
	public GameObject[] logicBlocks;
	private float logicVertical;
	private float logicHorizontal;
	public GameObject[] logicWheels;
	private int logicState;
	private float logicTimer;
	public GameObject logicSpinner;
	public GameObject[] sceneryWheels;
	public GameObject[] spellBall;
	public GameObject world;
	public Texture waterTexture;

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("globalTowerLogic", 0) == 1)
		{
			logicState = 4;
			iTween.RotateBy(logicSpinner, iTween.Hash("z", 1, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
			spellBall[0].particleEmitter.emit = true;
			spellBall[1].particleEmitter.emit = true;
			world.renderer.materials[0].mainTexture = waterTexture;
			AnimatedUVs animatedFloor = (AnimatedUVs)world.GetComponent("AnimatedUVs");
			animatedFloor.enabled = true;
		}
	}

	public virtual bool WithinRange(float currentValue, float baseValue, float errorMargin)
	{
		// True only when currentValue lies strictly inside base ± margin, so (y, 270, 10) needs
		// 260 < y < 280. Values are compared raw with no wrap at 360; every target used here lies
		// at least 10 away from 0 and 360.
		return !(currentValue <= baseValue - errorMargin || currentValue >= baseValue + errorMargin);
	}

	public virtual void Update()
	{
		// With both blocks at equal distance the value is 10/20 = 0.5. Being 10 units farther from
		// block 0 than from block 1 gives 20/20 = 1, and the clamp holds larger gaps at 0 or 1.
		logicVertical = (10 + Vector3.Distance(logicBlocks[0].transform.position, transform.position) - Vector3.Distance(logicBlocks[1].transform.position, transform.position)) / 20;
		logicVertical = Mathf.Clamp(logicVertical, 0, 1);
		logicHorizontal = (10 + Vector3.Distance(logicBlocks[2].transform.position, transform.position) - Vector3.Distance(logicBlocks[3].transform.position, transform.position)) / 20;
		logicHorizontal = Mathf.Clamp(logicHorizontal, 0, 1);

		if (logicState >= 0 && logicState < 4)
		{
			// Wheel 0 is set to 90 + 360v degrees, so v = 0.5 gives 270 (stage 0's target) and v =
			// 2/3 gives 330. Unity reads the angle back in the range 0 to 360, so set angles of
			// 360 to 450 appear as 0 to 90. Each scenery wheel shows 360 minus its puzzle wheel's
			// angle.
			logicWheels[0].transform.localEulerAngles = new Vector3(logicWheels[0].transform.localEulerAngles.x, 90 + logicVertical * 360, logicWheels[0].transform.localEulerAngles.z);
			logicWheels[1].transform.localEulerAngles = new Vector3(logicWheels[1].transform.localEulerAngles.x, -90 + logicHorizontal * 360, logicWheels[1].transform.localEulerAngles.z);
			sceneryWheels[0].transform.localEulerAngles = new Vector3(sceneryWheels[0].transform.localEulerAngles.x, 360 - (90 + logicVertical * 360), sceneryWheels[0].transform.localEulerAngles.z);
			sceneryWheels[1].transform.localEulerAngles = new Vector3(sceneryWheels[1].transform.localEulerAngles.x, 360 - (-90 + logicHorizontal * 360), sceneryWheels[1].transform.localEulerAngles.z);
			switch (logicState)
			{
				case 0:
					if (WithinRange(logicWheels[0].transform.localEulerAngles.y, 270, 10))
					{
						if (WithinRange(logicWheels[1].transform.localEulerAngles.y, 90, 10))
						{
							// Time inside both ranges adds up and is zeroed only when a stage is
							// passed, so the second need not be continuous. Once the total passes
							// 1 second, the stage advances.
							logicTimer += Time.deltaTime;
							if (logicTimer > 1)
							{
								GameObject.Find("sndYes").audio.Play();
								logicState++;
								logicTimer = 0;
								// The spinner turns to -90, 0 and 90 after stages 0, 1 and 2 to
								// mark progress; stage 3 replaces this with an endless spin.
								iTween.RotateTo(logicSpinner, iTween.Hash("z", -90, "time", 2, "easetype", iTween.EaseType.linear));
							}
						}
					}

					break;

				case 1:
					if (WithinRange(logicWheels[0].transform.localEulerAngles.y, 90, 10))
					{
						if (WithinRange(logicWheels[1].transform.localEulerAngles.y, 90, 10))
						{
							logicTimer += Time.deltaTime;
							if (logicTimer > 1)
							{
								GameObject.Find("sndYes").audio.Play();
								logicState++;
								logicTimer = 0;
								iTween.RotateTo(logicSpinner, iTween.Hash("z", 0, "time", 2, "easetype", iTween.EaseType.linear));
							}
						}
					}

					break;

				case 2:
					if (WithinRange(logicWheels[0].transform.localEulerAngles.y, 330, 10))
					{
						if (WithinRange(logicWheels[1].transform.localEulerAngles.y, 330, 10))
						{
							logicTimer += Time.deltaTime;
							if (logicTimer > 1)
							{
								GameObject.Find("sndYes").audio.Play();
								logicState++;
								logicTimer = 0;
								iTween.RotateTo(logicSpinner, iTween.Hash("z", 90, "time", 2, "easetype", iTween.EaseType.linear));
							}
						}
					}

					break;

				case 3:
					if (WithinRange(logicWheels[0].transform.localEulerAngles.y, 330, 10))
					{
						if (WithinRange(logicWheels[1].transform.localEulerAngles.y, 210, 10))
						{
							logicTimer += Time.deltaTime;
							if (logicTimer > 1)
							{
								GameObject.Find("sndWin").audio.Play();
								logicState++;
								logicTimer = 0;
								// Start uses the same looping spin, so a restored save looks the
								// same as a fresh solve.
								iTween.RotateBy(logicSpinner, iTween.Hash("z", 1, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
								GameObject.Find("TowerBrain").SendMessage("revealSymbol", 4);
								// Start reads this flag on later loads.
								PlayerPrefs.SetInt("globalTowerLogic", 1);
								spellBall[0].particleEmitter.emit = true;
								spellBall[1].particleEmitter.emit = true;
								world.renderer.materials[0].mainTexture = waterTexture;
								AnimatedUVs animatedFloor = (AnimatedUVs)world.GetComponent("AnimatedUVs");
								animatedFloor.enabled = true;
							}
						}
					}

					break;
			}
		}
	}

	public virtual void Main()
	{
	}
}
