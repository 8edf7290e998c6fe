/*
 * Floats a spawned ragdoll upward at 10 units per second and moves it backward at
 * TranslateA.speed, destroying it after five seconds.
 */
using UnityEngine;

[System.Serializable]
public class TranslateRagdoll : MonoBehaviour
{

	public void Update ()
	{
	
		transform.Translate (Vector3.up * Time.deltaTime *  10);
		transform.Translate (-Vector3.forward * Time.deltaTime * (TranslateA.speed ));
		Destroy (gameObject, 5);
	
	}
}
