/*
 * Loads scene index 1 as soon as Escape or the primary mouse button is pressed.
 */
using UnityEngine;

[System.Serializable]
public partial class CreditsControl : MonoBehaviour
{
	public void  Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(1);
		}
	}
}
