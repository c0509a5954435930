/*
 * Runs the player side of a maze level: on load it fades in, restores the saved key and glyph
 * pickups and picks a spawn pose from the previous level. Trigger volumes then handle exits, raise
 * and lower walls by messaging them, and save pickup flags so later loads skip them.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class invisibleMazeLogic : MonoBehaviour {

	public GameObject keyObject;
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;

	public virtual void Start()
	{
		GameObject.Find("Faders").SendMessage("fadeinWhite");
		// A saved key state of 1 means the key was already taken, so the key and its triggers are
		// removed the same way the pickup case does.
		if (PlayerPrefs.GetInt("globalMazeKeyState", 0) == 1)
		{
			keyObject.active = false;
			UnityEngine.Object.Destroy(GameObject.Find("triggerKey"));
			UnityEngine.Object.Destroy(GameObject.Find("backSymbol"));
		}
		// The previous level is read before the last line of Start overwrites it with this level's
		// name; any other value keeps the scene's own placement.
		string lastLevel = PlayerPrefs.GetString("globalLastLevel");
		if (lastLevel == "PlatformStairs")
		{
			transform.position = startingPosition[0];
			transform.localEulerAngles = startingRotation[0];
		}
		else
		{
			if (lastLevel == "SidePath")
			{
				transform.position = startingPosition[1];
				transform.localEulerAngles = startingRotation[1];
			}
		}
		if (PlayerPrefs.GetInt("globalLighthouseSecret4") == 1)
		{
			GameObject.Find("HiddenGlyph").renderer.enabled = false;
			UnityEngine.Object.Destroy(GameObject.Find("triggerSecretGlyph"));
		}
		PlayerPrefs.SetString("globalLastLevel", Application.loadedLevelName);
	}

	public virtual void Update() {}

	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, which lets the key case wait
	/// without stalling the frame.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		switch (other.name)
		{
			case "triggerExitPlatformStairs":
			{
				GameObject.Find("Faders").SendMessage("fadeoutWhite", "PlatformStairs");
				break;
			}
			case "triggerExitSideRoom":
			{
				// DemoMode defaults to 1, so the first exit through here clears it and goes to
				// HubRoom; later exits go to SidePath.
				if (PlayerPrefs.GetInt("DemoMode", 1) == 1)
				{
					PlayerPrefs.SetInt("DemoMode", 0);
					GameObject.Find("Faders").SendMessage("fadeoutBlack", "HubRoom");
				}
				else
				{
					GameObject.Find("Faders").SendMessage("fadeoutBlack", "SidePath");
				}
				break;
			}
			case "TriggerVolume":
			{
				GameObject wallObject = null;
				// The trigger is a child of the wall object that handles raiseWall; OnTriggerExit
				// sends it the matching lowerWall.
				wallObject = other.transform.parent.gameObject;
				wallObject.SendMessage("raiseWall");
				break;
			}
			case "triggerKey":
			{
				keyObject.active = false;
				UnityEngine.Object.Destroy(GameObject.Find("triggerKey"));
				UnityEngine.Object.Destroy(GameObject.Find("backSymbol"));
				GameObject.Find("soundHit2").audio.Play();
				GameObject.Find("particleSparks").particleEmitter.emit = true;
				PlayerPrefs.SetInt("globalMazeKeyState", 1);
				GameObject.Find("LighthouseSymbol").SendMessage("revealSymbol", 2);
				// Every wall tagged Walls is raised, held for three seconds, then lowered; reusing
				// the array lowers exactly the walls that were raised.
				GameObject[] mazeWalls = GameObject.FindGameObjectsWithTag("Walls");
				foreach (GameObject wall in mazeWalls)
				{
					wall.SendMessage("raiseWall");
				}
				yield return new WaitForSeconds(3);
				foreach (GameObject wall in mazeWalls)
				{
					wall.SendMessage("lowerWall");
				}
				break;
			}
			case "triggerSecretGlyph":
			{
				// ShowLights is sent only on the first pickup, while the flag is still 0.
				if (PlayerPrefs.GetInt("globalLighthouseSecret4", 0) == 0)
				{
					GameObject.Find("RuneQuest").SendMessage("ShowLights", 3);
				}
				PlayerPrefs.SetInt("globalLighthouseSecret4", 1);
				GameObject.Find("HiddenGlyph").audio.Play();
				GameObject.Find("HiddenGlyph").renderer.enabled = false;
				UnityEngine.Object.Destroy(GameObject.Find("triggerSecretGlyph"));
				break;
			}
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		switch (other.name)
		{
			case "TriggerVolume":
			{
				GameObject wallObject = other.transform.parent.gameObject;
				wallObject.SendMessage("lowerWall");
				break;
			}
		}
	}
}
