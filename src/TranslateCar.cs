/*
 * Moves a vehicle along its local forward axis each frame, combining its own speed with the shared
 * static TranslateA.speed. Outside the menu it is destroyed once it is 20 units past the
 * Player-tagged object in z. FisicaYLuces sets chocado and turns both lights on for half a second,
 * during which Update shakes the car.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TranslateCar : MonoBehaviour
{
	public float speed;
	float speedInit;
	GameObject Player;
	public bool inMenu = false;
	bool chocado=false;
	float YposicionInit;
	public GameObject luz1,luz2;
	int i;
	public bool inverso=false;

	public void Start ()
	{	 
	// The inspector value is tripled once, so a speed of 10 moves at 30.
	speed *=3;
	Player = GameObject.FindGameObjectWithTag("Player");
	YposicionInit = transform.localPosition.y;

	// luz1 and luz2 must be assigned and carry a Light, or Start fails here.
	luz1.light.enabled = false;
	luz2.light.enabled = false;
	}
	
	public void Update ()
	{
		// Both branches move toward +forward: normally at speed + TranslateA.speed, and when
		// inverso at speed - TranslateA.speed.
		if (!inverso)
			transform.Translate (-Vector3.forward * Time.deltaTime * (-speed-TranslateA.speed));
		else
			transform.Translate (Vector3.forward * Time.deltaTime * (speed-TranslateA.speed));

		if (!inMenu)
			if (transform.position.z > Player.transform.position.z+20)
				Destroy (gameObject);



		
		if (chocado) {
			Quaternion rotZ = transform.localRotation;
			// PingPong keeps the raw quaternion z between 0 and 0.01 and x between 0 and 0.1,
			// which gives a small wobble.
			rotZ.z = Mathf.PingPong(Time.time, 0.01f);
			transform.localRotation = rotZ;

			Quaternion rotX = transform.localRotation;
			rotX.x = Mathf.PingPong(Time.time, 0.1f);
			transform.localRotation = rotX;

			if (inverso)
				transform.Translate (-Vector3.right * Time.deltaTime * (-speed-TranslateA.speed));
		}
		else
		{
			// Clearing the wobble and restoring the starting local height every frame undoes any
			// shake or lift left after chocado ends.
			Quaternion rotZ = transform.localRotation;
			rotZ.z = 0;
			transform.localRotation = rotZ;
	
			Quaternion rotX = transform.localRotation;
			rotX.x = 0;
			transform.localRotation = rotX;
	
			Vector3 posicion = transform.localPosition;
			posicion.y = YposicionInit;
			transform.localPosition = posicion;
		}





	}
	
	
	public IEnumerator FisicaYLuces ()
	{
		chocado = true;
		luz1.light.enabled = true;
		luz2.light.enabled = true;

		yield return new WaitForSeconds(0.5F);

		chocado = false;
		luz1.light.enabled = false;
		luz2.light.enabled = false;

	}
}
