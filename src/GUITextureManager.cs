/*
 * Stretches the GUITexture inset over the whole screen, with x and y working out to 0. Position
 * and scale are zeroed so only the inset places it.
 */
using UnityEngine;

[System.Serializable]
public partial class GUITextureManager : MonoBehaviour 
{
	public void Awake ()
	{
		transform.position = Vector3.zero;
		transform.localScale = Vector3.zero;
		Rect inset = guiTexture.pixelInset;
		inset.width = Screen.width;
		inset.height = Screen.height;
		inset.x = Screen.width- inset.width;
		inset.y = Screen.height - inset.height;
		guiTexture.pixelInset = inset;
	}
}
