/*
 * Scrolls the main texture of this object's material over time, moving v by time × scrollSpeed and
 * u at a tenth of that rate.
 */
using UnityEngine;

[System.Serializable]
public class UVScroll : MonoBehaviour
{
	public float scrollSpeed;

	public UVScroll ()
	{
		this.scrollSpeed = 0.1f;
	}

	public void Update ()
	{
		float offset = Time.time * this.scrollSpeed;
		// At scrollSpeed 0.1 and 10 s of time, the offset is (0.1, 1).
		this.renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset/10f, offset));
	}
}

[System.Serializable]
public enum ScrollDirection
{
	LeftToRight,
	DownToUp,
	LeftToRightAndDownToUp
}
