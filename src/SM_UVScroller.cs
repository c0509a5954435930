/*
 * Scrolls one material slot's main texture by adding speedX and speedY per second to its offset,
 * so the defaults slide it only vertically, half a tile each second.
 */
using UnityEngine;

[System.Serializable]
public class SM_UVScroller : MonoBehaviour
{
	public int targetMaterialSlot;
	public float speedY;
	public float speedX;
	private float timeWentX;
	private float timeWentY;
	
	public SM_UVScroller()
	{
		speedY = 0.5f;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		timeWentY += Time.deltaTime * speedY;
		timeWentX += Time.deltaTime * speedX;
		renderer.materials[targetMaterialSlot].SetTextureOffset( "_MainTex", new Vector2(timeWentX, timeWentY) );
	}
}
