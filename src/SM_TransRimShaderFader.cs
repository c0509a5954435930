/*
 * Drives the material's "_AllPower" down linearly from startStr at speed × startStr per second,
 * unclamped; the defaults give 2 − 6t, which reaches zero after one third of a second.
 */
using UnityEngine;

[System.Serializable]
public class SM_TransRimShaderFader : MonoBehaviour
{
	public float startStr;
	public float speed;
	private float timeGoes;
	private float currStr;
	
	public SM_TransRimShaderFader()
	{
		startStr = 2;
		speed = 3;
	}
	
	public virtual void Update()
	{
		timeGoes += Time.deltaTime * speed * startStr;
		currStr = startStr - timeGoes;
		renderer.material.SetFloat( "_AllPower", currStr );
	}
}
