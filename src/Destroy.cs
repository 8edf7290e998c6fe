/*
 * Removes its own game object six seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public partial class Destroy : MonoBehaviour
{
	public void Start ()
	{
		Destroy(this.gameObject,6);
	}
	
}
