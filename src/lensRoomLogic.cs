/*
 * Runs a lens puzzle: A triggers turn the lens holder and B triggers turn the lens by playing
 * their clips toward set times, while the pressed button slides out. Once IrisOpen has arrived and
 * the targets are 2.7 and 4.9, the beam locks and the win is saved and shown. The exit trigger
 * then fades to white and loads Overworld. A saved lock restores the solved pose on load, and a
 * saved pedestal flag opens a secret door.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class lensRoomLogic : MonoBehaviour {

	public GameObject LensHolder;
	public GameObject Lens;
	public bool animatingLensHolder;
	public bool animatingLens;
	/// <summary>
	/// Clip time the holder is moving toward, set when a turn starts, so it holds the chosen value
	/// before the clip reaches it.
	/// </summary>
	public float lensHolderTarget;
	public float lensTarget;
	public bool irisOpened;
	public bool beamLocked;
	public bool levelExit;
	public GUITexture whiteFade;
	public GameObject secretDoor;
	public GameObject secretSpawn;
	 /// <summary>
	 /// Number of the A button now pushed out, 0 before any press; currentB does the same for the B
	 /// buttons.
	 /// </summary>
	 private int currentA;
	 private int currentB;
	 private float buttonStartPos;

	public virtual void Start()
	{
		// Reads globalLastLevel before it is overwritten with this level's name further down.
		if (PlayerPrefs.GetString("globalLastLevel") == "SecretSeal1")
		{
			transform.position = secretSpawn.transform.position;
			transform.localEulerAngles = secretSpawn.transform.localEulerAngles;
		}
		// Resting z of the buttons, taken from A1 and used by ResetA and ResetB for every button.
		buttonStartPos = GameObject.Find("A1").transform.position.z;
		GameObject.Find("Faders").SendMessage("fadeinBlack");
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
		if (PlayerPrefs.GetInt("globalBeamLocked", 0) == 1)
		{
			beamLocked = true;
			GameObject.Find("Iris").animation.Play("IrisOpen");
			// 2.7 and 4.9 are the clip times the win check needs, so a saved lock freezes the
			// solved pose and turns on the beam and win effects at once, with no five-second
			// delay.
			LensHolder.animation["LensBase"].time = 2.7f;
			LensHolder.animation["LensBase"].speed = 0;
			LensHolder.animation.Play("LensBase");
			Lens.animation["Lens"].time = 4.9f;
			Lens.animation["Lens"].speed = 0;
			Lens.animation.Play("Lens");
			GameObject.Find("PilotBeam").renderer.enabled = true;
			GameObject.Find("LensBeam").renderer.enabled = true;
			GameObject.Find("LensSpot").light.enabled = true;
			irisOpened = true;
			GameObject.Find("SymbolGod").renderer.enabled = true;
			GameObject.Find("ExitParticles").particleEmitter.emit = true;
			GameObject.Find("ExitParticles2").particleEmitter.emit = true;
			GameObject.Find("lightVictory").light.enabled = true;
		}
		else
		{
			// Time 0 with speed 0 holds both clips at their start until a button press sets a
			// speed.
			LensHolder.animation["LensBase"].time = 0;
			LensHolder.animation["LensBase"].speed = 0;
			LensHolder.animation.Play("LensBase");
			Lens.animation["Lens"].time = 0;
			Lens.animation["Lens"].speed = 0;
			Lens.animation.Play("Lens");
		}
	}

	public virtual void IrisOpen()
	{
		GameObject.Find("PilotBeam").renderer.enabled = true;
		GameObject.Find("LensBeam").renderer.enabled = true;
		GameObject.Find("LensSpot").light.enabled = true;
		irisOpened = true;
	}

	public virtual IEnumerator showWin()
	{
		yield return new WaitForSeconds(5);
		GameObject.Find("SymbolGod").renderer.enabled = true;
		GameObject.Find("ExitParticles").particleEmitter.emit = true;
		GameObject.Find("ExitParticles2").particleEmitter.emit = true;
		GameObject.Find("lightVictory").light.enabled = true;
		GameObject.Find("soundHit2").audio.Play();
	}

	public virtual void Update()
	{
		if (!beamLocked)
		{
			if (irisOpened)
			{
				// Exact float compares match because the targets are only assigned from the
				// literals the triggers pass. The check reads targets, not clip times, so the beam
				// can lock while the parts are still turning.
				if (lensHolderTarget == 2.7f)
				{
					if (lensTarget == 4.9f)
					{
						beamLocked = true;
						PlayerPrefs.SetInt("globalBeamLocked", 1);
						StartCoroutine(showWin());
					}
				}
			}
		}
		if (levelExit)
		{
			Color fadeColor = whiteFade.color;
			// Alpha rises by the frame time, so from 0 it reaches 1 and loads Overworld after
			// about one second.
			fadeColor.a += Time.deltaTime;
			whiteFade.color = fadeColor;
			if (whiteFade.color.a >= 1)
			{
				Application.LoadLevel("Overworld");
			}
		}
		if (animatingLensHolder)
		{
			// A forward clip stops once its time reaches the target and a backward clip once its
			// time drops to it; either may pass the target by up to one frame before speed is set
			// to 0.
			if (LensHolder.animation["LensBase"].speed > 0)
			{
				if (LensHolder.animation["LensBase"].time >= lensHolderTarget)
				{
					animatingLensHolder = false;
					LensHolder.animation["LensBase"].speed = 0;
				}
			}
			else
			{
				if (LensHolder.animation["LensBase"].time <= lensHolderTarget)
				{
					animatingLensHolder = false;
					LensHolder.animation["LensBase"].speed = 0;
				}
			}
		}
		if (animatingLens)
		{
			if (Lens.animation["Lens"].speed > 0)
			{
				if (Lens.animation["Lens"].time >= lensTarget)
				{
					animatingLens = false;
					Lens.animation["Lens"].speed = 0;
				}
			}
			else
			{
				if (Lens.animation["Lens"].time <= lensTarget)
				{
					animatingLens = false;
					Lens.animation["Lens"].speed = 0;
				}
			}
		}
	}

	public virtual void ResetA(int newA)
	{
		// currentA is 0 before the first press, so there is no old button to pull back yet.
		if (currentA > 0)
		{
			GameObject oldA = GameObject.Find("A" + currentA);
			if (oldA)
			{
				// The old button glides back to the resting z and the new one out by one unit,
				// each over one second.
				iTween.MoveTo(oldA, iTween.Hash("z", buttonStartPos, "time", 1, "easetype", iTween.EaseType.linear));
			}
		}
		GameObject newSelectA = GameObject.Find("A" + newA);
		if (newSelectA)
		{
			iTween.MoveTo(newSelectA, iTween.Hash("z", buttonStartPos + 1, "time", 1, "easetype", iTween.EaseType.linear));
		}
		currentA = newA;
	}

	public virtual void ResetB(int newB)
	{
		if (currentB > 0)
		{
			GameObject oldB = GameObject.Find("B" + currentB);
			if (oldB)
			{
				iTween.MoveTo(oldB, iTween.Hash("z", buttonStartPos, "time", 1, "easetype", iTween.EaseType.linear));
			}
		}
		GameObject newSelectB = GameObject.Find("B" + newB);
		if (newSelectB)
		{
			iTween.MoveTo(newSelectB, iTween.Hash("z", buttonStartPos + 1, "time", 1, "easetype", iTween.EaseType.linear));
		}
		currentB = newB;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		switch (other.name)
		{
			case "triggerSecretDoor":
			{
				if (PlayerPrefs.GetInt("globalSecretPedestal1", 0) == 1)
				{
					// The door opens only when the pedestal flag is saved; OnTriggerExit returns
					// it to local y 0 whatever the flag.
					iTween.MoveTo(secretDoor, iTween.Hash("y", -2.2f, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				}
				break;
			}
			case "triggerSecretEntrance":
			{
				if (PlayerPrefs.GetInt("globalSecretPedestal1", 0) == 1)
				{
					Application.LoadLevel("SecretSeal1");
				}
				break;
			}
			case "triggerA1":
			{
				if (!beamLocked)
				{
					// Pressing the A button that is already selected does nothing; the B cases
					// have no such check and replay the sound on every press.
					if (currentA != 1)
					{
						GameObject.Find("soundHit1").audio.Play();
						RotateHolder(0);
						ResetA(1);
					}
				}
				break;
			}
			case "triggerA2":
			{
				if (!beamLocked)
				{
					if (currentA != 2)
					{
						GameObject.Find("soundHit1").audio.Play();
						RotateHolder(1.3f);
						ResetA(2);
					}
				}
				break;
			}
			case "triggerA3":
			{
				if (!beamLocked)
				{
					if (currentA != 3)
					{
						GameObject.Find("soundHit1").audio.Play();
						RotateHolder(2.7f);
						ResetA(3);
					}
				}
				break;
			}
			case "triggerA4":
			{
				if (!beamLocked)
				{
					if (currentA != 4)
					{
						GameObject.Find("soundHit1").audio.Play();
						RotateHolder(3.8f);
						ResetA(4);
					}
				}
				break;
			}
			case "triggerA5":
			{
				if (!beamLocked)
				{
					if (currentA != 5)
					{
						GameObject.Find("soundHit1").audio.Play();
						RotateHolder(4.9f);
						ResetA(5);
					}
				}
				break;
			}
			case "triggerB1":
			{
				if (!beamLocked)
				{
					GameObject.Find("soundHit1").audio.Play();
					RotateLens(0);
					ResetB(1);
				}
				break;
			}
			case "triggerB2":
			{
				if (!beamLocked)
				{
					GameObject.Find("soundHit1").audio.Play();
					RotateLens(1.2f);
					ResetB(2);
				}
				break;
			}
			case "triggerB3":
			{
				if (!beamLocked)
				{
					GameObject.Find("soundHit1").audio.Play();
					RotateLens(2.5f);
					ResetB(3);
				}
				break;
			}
			case "triggerB4":
			{
				if (!beamLocked)
				{
					GameObject.Find("soundHit1").audio.Play();
					RotateLens(3.6f);
					ResetB(4);
				}
				break;
			}
			case "triggerB5":
			{
				if (!beamLocked)
				{
					GameObject.Find("soundHit1").audio.Play();
					RotateLens(4.9f);
					ResetB(5);
				}
				break;
			}
			case "triggerExit":
			{
				if (beamLocked)
				{
					levelExit = true;
					// Sizes the fade texture 10 px past the screen so it covers the whole view,
					// then turns off look and move input for the fade.
					whiteFade.pixelInset = new Rect(0, 0, Screen.width + 10, Screen.height + 10);
					MouseLook mouseObject = (MouseLook)GetComponent("MouseLook");
					FPSInputController keyboardObject = (FPSInputController)GetComponent("FPSInputController");
					MouseLook camMouse = (MouseLook)Camera.main.GetComponent("MouseLook");
					mouseObject.enabled = false;
					keyboardObject.enabled = false;
					camMouse.enabled = false;
				}
				break;
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		switch (other.name)
		{
			case "triggerSecretDoor":
			{
				iTween.MoveTo(secretDoor, iTween.Hash("y", 0, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeInOutSine));
				break;
			}
		}
	}

	/// <summary>
	/// Plays LensBase toward targetTime and leaves Update to stop it there: going from 4.9 to 1.3,
	/// the speed is -1 until the time drops to 1.3. If the time already equals the target, it
	/// returns without changing the target.
	/// </summary>
	public virtual void RotateHolder(float targetTime)
	{
		if (LensHolder.animation["LensBase"].time == targetTime)
		{
			return;
		}
		if (LensHolder.animation["LensBase"].time > targetTime)
		{
			animatingLensHolder = true;
			lensHolderTarget = targetTime;
			LensHolder.animation["LensBase"].speed = -1;
			LensHolder.animation.Play("LensBase");
		}
		if (LensHolder.animation["LensBase"].time < targetTime)
		{
			animatingLensHolder = true;
			lensHolderTarget = targetTime;
			LensHolder.animation["LensBase"].speed = 1;
			LensHolder.animation.Play("LensBase");
		}
	}

	/// <summary>
	/// Works like RotateHolder, but for the Lens clip and lensTarget.
	/// </summary>
	public virtual void RotateLens(float targetTime)
	{
		if (Lens.animation["Lens"].time == targetTime)
		{
			return;
		}
		if (Lens.animation["Lens"].time > targetTime)
		{
			animatingLens = true;
			lensTarget = targetTime;
			Lens.animation["Lens"].speed = -1;
			Lens.animation.Play("Lens");
		}
		if (Lens.animation["Lens"].time < targetTime)
		{
			animatingLens = true;
			lensTarget = targetTime;
			Lens.animation["Lens"].speed = 1;
			Lens.animation.Play("Lens");
		}
	}
}
