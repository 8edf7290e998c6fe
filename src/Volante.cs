/*
 * Animates a steering wheel from the horizontal axis or device tilt beyond ±0.1, cross-fading to
 * left or right at half speed, or back to center over 0.5 seconds.
 */
using UnityEngine;

[System.Serializable]
public class Volante : MonoBehaviour
{

	public void Start ()
	{
		animation ["left"].speed = 0.5f;
		animation ["right"].speed = 0.5f;
	}

	public void Update ()
	{


		if (Input.GetAxis ("Horizontal") < 0 ||Input.acceleration.x < -0.1f) {
			animation.CrossFade ("left");
			return;
		} else if (Input.GetAxis ("Horizontal") > 0 ||Input.acceleration.x > 0.1f) {
			animation.CrossFade ("right");
			return;
		} else {
			animation.CrossFade ("center", 0.5f);
		}
	}
}
