/*
 * Runs a timed plate sequence: touching the one highlighted plate advances skillState through
 * configurations 1 to 6, and touching a black plate or letting the timer run out sends it back to
 * 0. A six-piece clock shows the 7.8 seconds each step allows. Reaching 7 saves "globalTowerSkill"
 * and turns on the solved effects, which Start restores directly when that flag is already set.
 */
using UnityEngine;

[System.Serializable]
public class towerUpperSkillLogic : MonoBehaviour
{
	public GameObject[] skillPlates;
	public GameObject[] skillClock;
	/// <summary>
	/// Seconds left for the current step; UpdateSkillPanels refills it to 7.8 on every call,
	/// including the one in Start.
	/// </summary>
	private float skillTimer = 6;
	/// <summary>
	/// 0 waits for plate 10, 1 to 6 are timed steps, and 7 is solved; only 1 to 6 run the
	/// countdown.
	/// </summary>
	private int skillState;
	/// <summary>
	/// One-based plate number that advances the puzzle; it is 0 once solved, a number no trigger
	/// sends, so the state stays at 7.
	/// </summary>
	private int skillWinner;
	private UnityScript.Lang.Array skillKillers;
	public GameObject[] spellBall;
	public GameObject world;
	public Texture waterTexture;
	public GameObject staticScreen;
	public AudioSource tickSound;
	
	public virtual void Start()
	{
		skillKillers = new UnityScript.Lang.Array();
		UpdateSkillPanels(0);
		staticScreen.renderer.enabled = false;
		// A saved solve applies the finished visuals without the win sound, the TowerBrain message
		// or another save.
		if(PlayerPrefs.GetInt("globalTowerSkill", 0) == 1)
		{
			foreach(GameObject clockPiece in skillClock)
			{
				clockPiece.renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
			skillWinner = 0;
			skillState = 7;
			spellBall[0].particleEmitter.emit = true;
			spellBall[1].particleEmitter.emit = true;
			world.renderer.materials[4].mainTexture = waterTexture;
			AnimatedUVs worldUVs = world.GetComponent( "AnimatedUVs" ) as AnimatedUVs;
			worldUVs.enabled = true;
			staticScreen.renderer.enabled = true;
		}
	}
	
	public virtual void Update()
	{
		if(skillState > 0
			&& skillState < 7)
		{
			skillTimer -= Time.deltaTime;
			// Resetting to configuration 0 refills the timer to 7.8, so this branch fires once per
			// timeout.
			if(skillTimer <= 0)
			{
				GameObject.Find( "sndNo" ).audio.Play();
				skillState = 0;
				UpdateSkillPanels(skillState);
			}
			if(!tickSound.isPlaying)
			{
				tickSound.Play();
			}
			// All pieces go grey, then piece k is tinted again while the timer exceeds 1.3 × k;
			// with 4.0 seconds left pieces 0 to 3 show, so one piece drops every 1.3 seconds
			// across the 7.8.
			foreach(GameObject clockPiece in skillClock)
			{
				clockPiece.renderer.material.color = new Color(0.7f, 0.7f, 0.7f, 1);
			}
			if(skillTimer > 6.5f)
			{
				skillClock[5].renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
			if(skillTimer > 5.2f)
			{
				skillClock[4].renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
			if(skillTimer > 3.9f)
			{
				skillClock[3].renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
			if(skillTimer > 2.6f)
			{
				skillClock[2].renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
			if(skillTimer > 1.3f)
			{
				skillClock[1].renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
			if(skillTimer > 0)
			{
				skillClock[0].renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
		}
		else
		{
			tickSound.Stop();
		}
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		// Names triggerSkill01 to triggerSkill18 map to plates 1 to 18; any other collider is
		// ignored.
		string triggerName = other.name;
		if(triggerName == "triggerSkill01" )
		{
			TouchPanel(1);
		}
		else
		if(triggerName == "triggerSkill02" )
		{
			TouchPanel(2);
		}
		else
		if(triggerName == "triggerSkill03" )
		{
			TouchPanel(3);
		}
		else
		if(triggerName == "triggerSkill04" )
		{
			TouchPanel(4);
		}
		else
		if(triggerName == "triggerSkill05" )
		{
			TouchPanel(5);
		}
		else
		if(triggerName == "triggerSkill06" )
		{
			TouchPanel(6);
		}
		else
		if(triggerName == "triggerSkill07" )
		{
			TouchPanel(7);
		}
		else
		if(triggerName == "triggerSkill08" )
		{
			TouchPanel(8);
		}
		else
		if(triggerName == "triggerSkill09" )
		{
			TouchPanel(9);
		}
		else
		if(triggerName == "triggerSkill10" )
		{
			TouchPanel(10);
		}
		else
		if(triggerName == "triggerSkill11" )
		{
			TouchPanel(11);
		}
		else
		if(triggerName == "triggerSkill12" )
		{
			TouchPanel(12);
		}
		else
		if(triggerName == "triggerSkill13" )
		{
			TouchPanel(13);
		}
		else
		if(triggerName == "triggerSkill14" )
		{
			TouchPanel(14);
		}
		else
		if(triggerName == "triggerSkill15" )
		{
			TouchPanel(15);
		}
		else
		if(triggerName == "triggerSkill16" )
		{
			TouchPanel(16);
		}
		else
		if(triggerName == "triggerSkill17" )
		{
			TouchPanel(17);
		}
		else
		if(triggerName == "triggerSkill18" )
		{
			TouchPanel(18);
		}
	}
	
	public virtual void TouchPanel(int panelNum)
	{
		// The advance happens first, so the killer check below reads the new configuration's list;
		// in every configuration shown, the plate just pressed is not a killer of the next one.
		if(panelNum == skillWinner)
		{
			skillState++;
			UpdateSkillPanels(skillState);
			GameObject.Find( "sndYes" ).audio.Play();
		}
		if(skillKillers.length > 0)
		{
			// The loop stops at the first match, just after UpdateSkillPanels(0) has emptied the
			// list being read.
			foreach(int killer in skillKillers)
			{
				if(panelNum == killer)
				{
					skillState = 0;
					UpdateSkillPanels(skillState);
					GameObject.Find( "sndNo" ).audio.Play();
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Refills the timer, greys every plate and rebuilds skillKillers for config, then tints the
	/// target plate and blackens each killer. skillPlates is indexed by plate number minus one, so
	/// 18 plates are needed. A full run from 0 is plates 10, 18, 6, 17, 2, 10, 18.
	/// </summary>
	public virtual void UpdateSkillPanels(int config)
	{
		skillTimer = 7.8f;
		foreach(GameObject plate in skillPlates)
		{
			plate.renderer.material.color = new Color(0.7f, 0.7f, 0.7f, 1);
		}
		skillKillers.Clear();
		if(config == 0 )
		{
			skillWinner = 10;
			foreach(GameObject clockPiece in skillClock)
			{
				clockPiece.renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
		}
		else
		if(config == 1 )
		{
			skillWinner = 18;
		}
		else
		if(config == 2 )
		{
			skillWinner = 6;
		}
		else
		if(config == 3 )
		{
			skillWinner = 17;
			skillKillers.Push(18);
			skillKillers.Push(13);
		}
		else
		if(config == 4 )
		{
			skillWinner = 2;
			skillKillers.Push(1);
			skillKillers.Push(4);
			skillKillers.Push(5);
			skillKillers.Push(6);
		}
		else
		if(config == 5 )
		{
			skillWinner = 10;
			skillKillers.Push(3);
			skillKillers.Push(5);
			skillKillers.Push(6);
			skillKillers.Push(9);
			skillKillers.Push(14);
		}
		else
		if(config == 6 )
		{
			skillWinner = 18;
			skillKillers.Push(6);
			skillKillers.Push(9);
			skillKillers.Push(11);
			skillKillers.Push(14);
			skillKillers.Push(15);
		}
		else
		if(config == 7 )
		{
			GameObject.Find( "sndWin" ).audio.Play();
			foreach(GameObject clockPiece in skillClock)
			{
				clockPiece.renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
			}
			skillWinner = 0;
			GameObject.Find( "TowerBrain" ).SendMessage( "revealSymbol", 2 );
			PlayerPrefs.SetInt( "globalTowerSkill", 1 );
			spellBall[0].particleEmitter.emit = true;
			spellBall[1].particleEmitter.emit = true;
			world.renderer.materials[4].mainTexture = waterTexture;
			AnimatedUVs worldUVs = world.GetComponent( "AnimatedUVs" ) as AnimatedUVs;
			worldUVs.enabled = true;
			staticScreen.renderer.enabled = true;
		}
		if(skillWinner > 0)
		{
			skillPlates[skillWinner - 1].renderer.material.color = new Color(1, 0.5f, 0.5f, 1);
		}
		if(skillKillers.length > 0)
		{
			foreach(int killer in skillKillers)
			{
				skillPlates[killer - 1].renderer.material.color = new Color(0, 0, 0, 1);
			}
		}
	}
}
