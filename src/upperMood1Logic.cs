/*
 * Starts each prop in props one second after the previous one: the prop is made transparent, then
 * iTween loops a linear move to z 100 every 8 seconds and ping-pongs its alpha up to 1 over 4
 * seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class upperMood1Logic : MonoBehaviour
{
	public GameObject[] props;
	
	public virtual IEnumerator Start()
	{
		foreach(GameObject prop in props)
		{
			Color propColor = prop.renderer.material.color;
			propColor.a = 0;
			prop.renderer.material.color = propColor;
			
			Hashtable moveArgs = new Hashtable();
			moveArgs.Add("z", 100);
			moveArgs.Add("time", 8);
			moveArgs.Add("easetype", iTween.EaseType.linear);
			moveArgs.Add("looptype", iTween.LoopType.loop);
			iTween.MoveTo(prop, moveArgs);
			
			Hashtable fadeArgs = new Hashtable();
			fadeArgs.Add("alpha", 1);
			fadeArgs.Add("time", 4);
			fadeArgs.Add("easetype", iTween.EaseType.easeInOutCubic);
			fadeArgs.Add("looptype", iTween.LoopType.pingPong);
			iTween.FadeTo(prop, fadeArgs);
			
			yield return new WaitForSeconds(1);
		}
	}
	
	public virtual void Update()
	{
	}
}
