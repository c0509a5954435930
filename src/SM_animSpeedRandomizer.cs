/*
 * On start, sets the default clip's playback speed to a random value between minSpeed and
 * maxSpeed, 0.7 to 1.5 by default.
 */
using UnityEngine;

[System.Serializable]
public class SM_animSpeedRandomizer : MonoBehaviour
{
	public float minSpeed;
	public float maxSpeed;
	
	public SM_animSpeedRandomizer()
	{
		minSpeed = 0.7f;
		maxSpeed = 1.5f;
	}
	
	public virtual void Start()
	{
		animation[animation.clip.name].speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
	}
}
