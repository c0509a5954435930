/*
 * Runs a room where nine symbol triggers act as switches, and the first four switches activated
 * must be exactly symbols 1 to 4. Each new switch shows its symbol and flashes its glow piece.
 * checkSwitches judges the round when the fourth switch lands, either solving it for good, saved
 * as "globalWaterPuzzle", or clearing all switches. Start places the player according to the
 * previous level and restores the saved puzzle and secret-glyph states, and the exit triggers fade
 * out toward the next level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class waterRoomLogic : MonoBehaviour
{
	/// <summary>
	/// switches, displaySymbols and glowingPieces share an index; triggerSymbol1 to triggerSymbol9
	/// use indexes 0 to 8, and resetSwitches indexes displaySymbols up to switches.Length.
	/// </summary>
	public bool[] switches;
	public GameObject[] displaySymbols;
	public bool puzzleDone;
	/// <summary>
	/// Entry 0 is used when arriving from RampedPath and entry 1 from SideRoom; any other previous
	/// level keeps the scene placement.
	/// </summary>
	public Vector3[] startingPosition;
	public Vector3[] startingRotation;
	/// <summary>
	/// Seconds until the spark hint; it fires once, since the countdown stops after crossing zero.
	/// </summary>
	public float hintTimer = 120;
	public GameObject[] glowingPieces;
	
	public virtual void Start()
	{
		GameObject.Find( "Faders" ).SendMessage( "fadeinWhite" );
		// The previous level is read before it is overwritten with this level's name below, so the
		// order of these steps matters.
		string lastLevel = PlayerPrefs.GetString( "globalLastLevel" );
		if(lastLevel == "RampedPath" )
		{
			transform.position = startingPosition[0];
			transform.localEulerAngles = startingRotation[0];
		}
		else
		if(lastLevel == "SideRoom" )
		{
			transform.position = startingPosition[1];
			transform.localEulerAngles = startingRotation[1];
		}
		// A secret already found removes the hidden glyph and its trigger so it cannot be
		// collected again.
		if(PlayerPrefs.GetInt( "globalLighthouseSecret5" ) == 1)
		{
			GameObject.Find( "HiddenGlyph" ).renderer.enabled = false;
			Object.Destroy( GameObject.Find( "triggerSecretGlyph" ) );
		}
		PlayerPrefs.SetString( "globalLastLevel", Application.loadedLevelName );
		// Clearing runs before the saved-solve branch, which then shows symbols 1 to 4 again.
		resetSwitches();
		if(PlayerPrefs.GetInt( "globalWaterPuzzle", 0 ) == 1)
		{
			puzzleDone = true;
			displaySymbols[0].renderer.enabled = true;
			displaySymbols[1].renderer.enabled = true;
			displaySymbols[2].renderer.enabled = true;
			displaySymbols[3].renderer.enabled = true;
			GameObject.Find( "WaterRightStream" ).particleEmitter.emit = true;
			GameObject.Find( "WaterLeftStream" ).particleEmitter.emit = true;
			// Jumping to the clip's end with speed 0 leaves the blockers in their final pose
			// without replaying the motion.
			GameObject.Find( "Blockers" ).animation["WaterBlockers"].time = GameObject.Find( "Blockers" ).animation["WaterBlockers"].length;
			GameObject.Find( "Blockers" ).animation["WaterBlockers"].speed = 0;
			GameObject.Find( "Blockers" ).animation.Play( "WaterBlockers" );
			GameObject.Find( "soundWater" ).audio.volume = 0.5f;
		}
	}
	
	public virtual void Update()
	{
		if(hintTimer > 0)
		{
			hintTimer -= Time.deltaTime;
			if(hintTimer <= 0)
			{
				GameObject.Find( "Sparks" ).particleEmitter.emit = true;
				GameObject.Find( "Sparks" ).audio.Play();
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.name);
		string triggerName = other.name;
		if(triggerName == "triggerExitRampedPath" )
		{
			GameObject.Find( "Faders" ).SendMessage( "fadeoutBlack", "RampedPath" );
		}
		else
		if(triggerName == "triggerExitSideRoom" )
		{
			GameObject.Find( "Faders" ).SendMessage( "fadeoutWhite", "SideRoom" );
		}
		else
		if(triggerName == "triggerSymbol1" )
		{
			// Each symbol counts once per round and not after solving; its glow is set to alpha
			// 0.137, and iTween fades it to 0 over one second.
			if(!switches[0]
				&& !puzzleDone)
			{
				switches[0] = true;
				displaySymbols[0].renderer.enabled = true;
				glowingPieces[0].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[0], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol2" )
		{
			if(!switches[1]
				&& !puzzleDone)
			{
				switches[1] = true;
				displaySymbols[1].renderer.enabled = true;
				glowingPieces[1].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[1], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol3" )
		{
			if(!switches[2]
				&& !puzzleDone)
			{
				switches[2] = true;
				displaySymbols[2].renderer.enabled = true;
				glowingPieces[2].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[2], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol4" )
		{
			if(!switches[3]
				&& !puzzleDone)
			{
				switches[3] = true;
				displaySymbols[3].renderer.enabled = true;
				glowingPieces[3].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[3], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol5" )
		{
			if(!switches[4]
				&& !puzzleDone)
			{
				switches[4] = true;
				displaySymbols[4].renderer.enabled = true;
				glowingPieces[4].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[4], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol6" )
		{
			if(!switches[5]
				&& !puzzleDone)
			{
				switches[5] = true;
				displaySymbols[5].renderer.enabled = true;
				glowingPieces[5].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[5], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol7" )
		{
			if(!switches[6]
				&& !puzzleDone)
			{
				switches[6] = true;
				displaySymbols[6].renderer.enabled = true;
				glowingPieces[6].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[6], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol8" )
		{
			if(!switches[7]
				&& !puzzleDone)
			{
				switches[7] = true;
				displaySymbols[7].renderer.enabled = true;
				glowingPieces[7].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[7], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSymbol9" )
		{
			if(!switches[8]
				&& !puzzleDone)
			{
				switches[8] = true;
				displaySymbols[8].renderer.enabled = true;
				glowingPieces[8].renderer.material.SetColor( "_TintColor", new Color(1, 1, 1, 0.137f) );
				Hashtable glowArgs = new Hashtable();
				glowArgs.Add( "a", 0 );
				glowArgs.Add( "time", 1 );
				glowArgs.Add( "namedcolorvalue", "_TintColor" );
				iTween.ColorTo( glowingPieces[8], glowArgs );
				checkSwitches();
			}
		}
		else
		if(triggerName == "triggerSecretGlyph" )
		{
			// The lights message is sent only the first time the secret is found; the flag is then
			// saved and the glyph and trigger are removed.
			if(PlayerPrefs.GetInt( "globalLighthouseSecret5", 0 ) == 0)
			{
				GameObject.Find( "RuneQuest" ).SendMessage( "ShowLights", 4 );
			}
			PlayerPrefs.SetInt( "globalLighthouseSecret5", 1 );
			GameObject.Find( "HiddenGlyph" ).audio.Play();
			GameObject.Find( "HiddenGlyph" ).renderer.enabled = false;
			Object.Destroy( GameObject.Find( "triggerSecretGlyph" ) );
		}
	}
	
	/// <summary>
	/// Called after each new switch, so the count reaches 4 exactly on the fourth activation.
	/// Success needs switches 0 to 3 all set: activating symbols 1, 2, 3 and 5 gives a count of 4
	/// with switches[3] false, so the round resets with the deep sound. Fewer than four just plays
	/// the plain hit.
	/// </summary>
	public virtual void checkSwitches()
	{
		if(switchCount() > 3)
		{
			if(switches[0]
				&& switches[1]
				&& switches[2]
				&& switches[3])
			{
				GameObject.Find( "soundHit2" ).audio.Play();
				PlayerPrefs.SetInt( "globalWaterPuzzle", 1 );
				// Solving saves the flag, reveals symbol 1 on the lighthouse, starts both streams,
				// plays the blockers animation and raises the water volume, mirroring Start's
				// restore.
				GameObject.Find( "LighthouseSymbol" ).SendMessage( "revealSymbol", 1 );
				GameObject.Find( "WaterRightStream" ).particleEmitter.emit = true;
				GameObject.Find( "WaterLeftStream" ).particleEmitter.emit = true;
				GameObject.Find( "Blockers" ).animation.Play( "WaterBlockers" );
				GameObject.Find( "soundWater" ).audio.volume = 0.5f;
				puzzleDone = true;
			}
			else
			{
				GameObject.Find( "soundHit1Deep" ).audio.Play();
				resetSwitches();
			}
		}
		else
		{
			GameObject.Find( "soundHit1" ).audio.Play();
		}
	}
	
	/// <summary>
	/// Only the switches and displayed symbols are cleared; the glow pieces are left as their
	/// tweens left them.
	/// </summary>
	public virtual void resetSwitches()
	{
		for(int i = 0; i < switches.Length; i++)
		{
			switches[i] = false;
			displaySymbols[i].renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Number of switches currently set, from 0 to switches.Length.
	/// </summary>
	public virtual int switchCount()
	{
		int count = 0;
		for(int i = 0; i < switches.Length; i++)
		{
			if(switches[i])
			{
				count++;
			}
		}
		return count;
	}
}
