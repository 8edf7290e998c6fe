/*
 * Destroys this object on the first frame it has no children left.
 */
using UnityEngine;

[System.Serializable]
public partial class ChildCount : MonoBehaviour 
{
	public void  Update ()
	{
		if(transform.childCount==0) {
			Destroy(gameObject);
		}
	}
}
