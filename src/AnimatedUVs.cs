using UnityEngine;

/// <summary>
/// Scrolls the "_MainTex" offset of one material slot by uvAnimationRate per second while enabled,
/// the way SM_UVScroller does.
/// </summary>
[System.Serializable]
public class AnimatedUVs : MonoBehaviour
{
	public int targetMaterialSlot;
	public Vector2 uvAnimationRate = new Vector2(1, 0);
	private Vector2 uvOffset = Vector2.zero;
	
	public virtual void LateUpdate()
	{
		uvOffset.x += uvAnimationRate.x * Time.deltaTime;
		uvOffset.y += uvAnimationRate.y * Time.deltaTime;
		renderer.materials[targetMaterialSlot].SetTextureOffset( "_MainTex", uvOffset );
	}
}
