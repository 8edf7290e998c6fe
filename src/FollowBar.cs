/*
 * Each frame copies PuntaBarra's world x onto this transform, keeping y and z.
 */
using UnityEngine;

[System.Serializable]
public partial class FollowBar : MonoBehaviour
{
	public Transform PuntaBarra;
	
	public void Update ()
	{
		Vector3 position = transform.position;
		position.x = PuntaBarra.position.x;
		transform.position = position;
	}
}
