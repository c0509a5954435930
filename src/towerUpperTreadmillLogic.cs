/*
 * Tracks a power level charged by the externally set inputPower and shows it on a bar of light
 * pieces. Positive input scrolls the floor UVs and adds inputPower per second; otherwise power
 * decays by 0.06 per second, clamped to 0–15. The loop sound changes only when input starts or
 * stops.
 */
using UnityEngine;

[System.Serializable]
public class towerUpperTreadmillLogic : MonoBehaviour
{
	public float inputPower;
	public float powerLevel;
	public GameObject[] LightPieces;
	public GameObject FloorPanel;
	private bool soundPlaying;
	
	public virtual void Start()
	{
	}
	
	/// <summary>
	/// Piece i lights when powerLevel exceeds i, yellow above index 9; at 11.5, pieces 0 to 11
	/// light, with 10 and 11 yellow.
	/// </summary>
	public virtual void UpdatePanels()
	{
		for(int i = 0; i < LightPieces.Length; i++)
		{
			if(powerLevel > i)
			{
				if(i > 9)
				{
					LightPieces[i].renderer.material.color = new Color(1, 1, 0, 1);
				}
				else
				{
					LightPieces[i].renderer.material.color = new Color(1, 1, 1, 1);
				}
			}
			else
			{
				LightPieces[i].renderer.material.color = new Color(0.45f, 0.45f, 0.45f, 1);
			}
		}
	}
	
	public virtual void Update()
	{
		AnimatedUVs floorUVs = FloorPanel.GetComponent( "AnimatedUVs" ) as AnimatedUVs;
		UpdatePanels();
		if(inputPower > 0)
		{
			floorUVs.uvAnimationRate = new Vector2(0, 10);
			powerLevel += inputPower * Time.deltaTime;
		}
		else
		{
			floorUVs.uvAnimationRate = new Vector2(0, 0);
			powerLevel -= 0.06f * Time.deltaTime;
		}
		powerLevel = Mathf.Clamp(powerLevel, 0, 15);
		if(inputPower > 0
			&& !soundPlaying)
		{
			audio.Play();
			soundPlaying = true;
		}
		if(inputPower <= 0
			&& soundPlaying)
		{
			audio.Stop();
			soundPlaying = false;
		}
	}
}
