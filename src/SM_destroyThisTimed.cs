/*
 * Destroys its own GameObject destroyTime seconds after it starts, five by default.
 */
using UnityEngine;

[System.Serializable]
public class SM_destroyThisTimed : MonoBehaviour
{
	public float destroyTime;
	
	public SM_destroyThisTimed()
	{
		destroyTime = 5;
	}
	
	public virtual void Start()
	{
		Destroy( gameObject, destroyTime );
	}
	
	public virtual void Update()
	{
	}
}
