/*
 * Moves an item along its local -up axis at TranslateA.speed and destroys it once its z passes the
 * Player-tagged object's z.
 */
using UnityEngine;

[System.Serializable]
public class TranslateNitro : MonoBehaviour
{
	GameObject Player;

	public void Start ()
	{
	Player = GameObject.FindGameObjectWithTag("Player");
	
	}
	
	public void Update ()
	{
		transform.Translate (-Vector3.up * Time.deltaTime *(TranslateA.speed));

	if (transform.position.z > Player.transform.position.z)
		Destroy (gameObject);
	}
}
