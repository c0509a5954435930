/*
 * Runs a chance puzzle. Entering the drop trigger starts a coroutine that walks a random path
 * through numbered runs, lighting each run's children white every 2 seconds until the number
 * passes 12. Ending on run 16 or 17 solves the puzzle, saves a flag, reveals a symbol and shows
 * the water floor. Any other end plays a fail sound and blacks out all runs for another try.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class towerUpperLuckLogic : MonoBehaviour
{
	public GameObject[] randomRuns;
	private int currentRandomRun;
	/// <summary>
	/// States: 0 ready, 1 sequence playing (new presses are ignored), 2 solved.
	/// </summary>
	private int randomState;
	private int buttonAttempts;
	public GameObject[] spellBall;
	public GameObject world;
	public Texture waterTexture;
	public GameObject staticScreen;

	public virtual void Start()
	{
		staticScreen.renderer.enabled = false;
		if (PlayerPrefs.GetInt("globalTowerLuck", 0) == 1)
		{
			randomState = 2;
			spellBall[0].particleEmitter.emit = true;
			spellBall[1].particleEmitter.emit = true;
			world.renderer.materials[3].mainTexture = waterTexture;
			AnimatedUVs animatedFloor = (AnimatedUVs)world.GetComponent("AnimatedUVs");
			animatedFloor.enabled = true;
			staticScreen.renderer.enabled = true;
		}
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		switch (other.name)
		{
			case "triggerRandomDrop":
				if (randomState == 0)
				{
					buttonAttempts++;
					GameObject.Find("sndStart").audio.Play();
					randomState = 1;
					// NextRun only ever steps to a larger number, so the loop ends after at most
					// four picks with a value from 13 to 20.
					while (currentRandomRun <= 12)
					{
						currentRandomRun = NextRun(currentRandomRun);
						// Run numbers start at 1, so run n lights randomRuns[n - 1].
						foreach (Transform childObject in randomRuns[currentRandomRun - 1].transform)
						{
							childObject.gameObject.renderer.material.color = new Color(1, 1, 1, 1);
						}

						GameObject.Find("sndSwitch").audio.Play();
						yield return new WaitForSeconds(2);
					}

					if (currentRandomRun == 16 || currentRandomRun == 17)
					{
						randomState = 2;
						GameObject.Find("TowerBrain").SendMessage("revealSymbol", 1);
						PlayerPrefs.SetInt("globalTowerLuck", 1);
						spellBall[0].particleEmitter.emit = true;
						spellBall[1].particleEmitter.emit = true;
						world.renderer.materials[3].mainTexture = waterTexture;
						AnimatedUVs animatedFloor = (AnimatedUVs)world.GetComponent("AnimatedUVs");
						animatedFloor.enabled = true;
						staticScreen.renderer.enabled = true;
						GameObject.Find("sndWin").audio.Play();
					}

					else
					{
						GameObject.Find("sndFail").audio.Play();
						randomState = 0;
						currentRandomRun = 0;
						foreach (GameObject run in randomRuns)
						{
							foreach (Transform childObject in run.transform)
							{
								childObject.gameObject.renderer.material.color = new Color(0, 0, 0, 1);
							}
						}
					}
				}

				break;
		}
	}

	public virtual int NextRun(int currentRun)
	{
		switch (currentRun)
		{
			case 0:
				return UnityEngine.Random.Range(1, 3);

			case 1:
				return UnityEngine.Random.Range(3, 5);

			case 2:
				return UnityEngine.Random.Range(5, 7);

			case 3:
				return UnityEngine.Random.Range(7, 9);

			case 4:
				return UnityEngine.Random.Range(9, 11);

			case 5:
				return UnityEngine.Random.Range(9, 11);

			case 6:
				return UnityEngine.Random.Range(11, 13);

			case 7:
				return UnityEngine.Random.Range(13, 15);

			case 8:
				// On the first press, cases 8 to 11 return a fixed 15 or 18, and cases 7 and 12
				// give 13, 14, 19 or 20, so the first attempt can never end on 16 or 17. Later
				// presses pick one of two values, since Range's upper bound is exclusive.
				return (buttonAttempts != 1) ? UnityEngine.Random.Range(15, 17) : 15;

			case 9:
				return (buttonAttempts != 1) ? UnityEngine.Random.Range(15, 17) : 15;

			case 10:
				return (buttonAttempts != 1) ? UnityEngine.Random.Range(17, 19) : 18;

			case 11:
				return (buttonAttempts != 1) ? UnityEngine.Random.Range(17, 19) : 18;

			case 12:
				return UnityEngine.Random.Range(19, 21);
		}

		return 0;
	}

	public virtual void Main()
	{
	}
}
