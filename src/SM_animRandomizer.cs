/*
 * On start, plays one clip picked at random from animList, at a random speed between minSpeed and
 * maxSpeed.
 */
using UnityEngine;

[System.Serializable]
public class SM_animRandomizer : MonoBehaviour
{
	public AnimationClip[] animList;
	public AnimationClip actualAnim;
	public float minSpeed;
	public float maxSpeed;
	
	public SM_animRandomizer()
	{
		minSpeed = 0.7f;
		maxSpeed = 1.5f;
	}
	
	public virtual void Start()
	{
		// The int overload of Random.Range excludes its maximum, so three clips give index 0, 1 or
		// 2.
		float animIndex = Mathf.Round(UnityEngine.Random.Range(0, animList.Length));
		actualAnim = animList[(int)animIndex];
		animation.Play( actualAnim.name );
		animation[actualAnim.name].speed = UnityEngine.Random.Range(minSpeed, maxSpeed);
	}
}
