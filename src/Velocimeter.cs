/*
 * Rotates the parent like a needle driven by TranslateA.speed. Braking input turns it one way and
 * no input turns it back, and it snaps to its starting rotation whenever speed exceeds -1.
 */
using UnityEngine;

[System.Serializable]
public class Velocimeter : MonoBehaviour
{
	Quaternion rotacion;
	float speedAux;
	bool flag = false;
	public static bool frenandose = false;
	
	public void Start ()
	{
		rotacion = transform.parent.rotation;
	}
	
	public void Update ()
		{
			if ((Input.GetMouseButton (0) || frenandose) && transform.parent.localEulerAngles.y > 85.18819f) {
							if (!flag) {
									flag = true;
									speedAux = TranslateA.speed;
							}

							// speedAux holds the speed at press, so the needle keeps turning until
							// the absolute speed has fallen by 50 from that value.
							if (Mathf.Abs (speedAux) - Mathf.Abs (TranslateA.speed) < 50)
								transform.parent.Rotate (Vector3.up, 16 * Time.deltaTime);
			} else {
					flag = false;
					if (TranslateA.speed > -100)
						transform.parent.Rotate (-Vector3.up, 8 * Time.deltaTime);
			}
	
			if (TranslateA.speed > -1)
				transform.parent.rotation = rotacion;
		}

}
