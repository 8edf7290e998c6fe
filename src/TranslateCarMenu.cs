/*
 * Loops a menu car. It moves forward at its tripled speed plus TranslateA.speed, and once its
 * world z drops below -300 it jumps back to the position recorded in Start.
 */
using UnityEngine;

[System.Serializable]
public class TranslateCarMenu : MonoBehaviour
{
	public float speed;
	float speedInit;
	GameObject Player;
	float ZposicionInit,XposicionInit, YposicionInit;
	int i;

	public void Start ()
	{
		speed *=3;
		Player = GameObject.FindGameObjectWithTag("Player");

		ZposicionInit = this.gameObject.transform.position.z;
		XposicionInit = this.gameObject.transform.position.x;
		YposicionInit = this.gameObject.transform.position.y;
	
	}
	
	public void Update ()
	{

		transform.Translate (-Vector3.forward * Time.deltaTime * (-speed-TranslateA.speed));

		// Only z is tested, so the reset fires only when the motion carries the car toward
		// negative world z.
		if(transform.position.z < -300)
		{
			Vector3 posicion = transform.position;
			posicion.z = ZposicionInit;
			posicion.x = XposicionInit;
			posicion.y = YposicionInit;
			transform.position = posicion;
		}
	
	}
}
