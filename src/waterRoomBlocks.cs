/*
 * Plays or stops the audio on the object named "soundRockDrag", looked up by name on each call.
 */
using UnityEngine;

[System.Serializable]
public class waterRoomBlocks : MonoBehaviour
{
	public virtual void startSound()
	{
		GameObject.Find( "soundRockDrag" ).audio.Play();
	}
	
	public virtual void stopSound()
	{
		GameObject.Find( "soundRockDrag" ).audio.Stop();
	}
}
