/*
 * Moves a pedestrian sideways at TranslateA.speed, with inverso choosing the direction, and
 * forward at its own speed. Once it comes within 60 units behind the player in z, it switches from
 * walking to running, doubles its speed and screams. It is removed 20 units past the player, or
 * swapped for a ragdoll when a car-tagged collider enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class TranslatePeaton : MonoBehaviour
{
	GameObject Player;
	bool chocado;
	int i;
	public bool inverso;
	public float speed;
	bool flag=false;
	public GameObject ragdoll;
	public bool chico;
	public AudioClip grito;

	public void Start ()
	{
	Player = GameObject.FindGameObjectWithTag("Player");

	// Every clip loops, and the run and walk clips play at 1.5 times their speed.
	animation.wrapMode = WrapMode.Loop;
		animation ["Char_Run_Female"].speed = 1.5f;
		animation ["Char_Run"].speed = 1.5f;
		animation ["Char_Walk_Female"].speed = 1.5f;
		animation ["Char_Walk"].speed = 1.5f;
		animation.Stop ();
	}
	
	public void Update ()
	{
		if(!inverso)
			transform.Translate (Vector3.right * Time.deltaTime *(TranslateA.speed));
		else
			transform.Translate (-Vector3.right * Time.deltaTime *(TranslateA.speed));
		
		// Negating both the vector and speed makes this +forward at speed.
		transform.Translate (-Vector3.forward * Time.deltaTime *-(speed));

		// flag makes this fire once, so speed doubles only a single time; a speed of 2 becomes 4.
		if (transform.position.z > Player.transform.position.z - 60&&!flag)
		{
			flag = !flag;
			speed *= 2;
			audio.PlayOneShot(grito);
		}

		if (flag) {
			if(chico)
				animation.CrossFade ("Char_Run");
			else
				animation.CrossFade ("Char_Run_Female");
		}
		else {
			if(chico)
				animation.CrossFade ("Char_Walk");
			else
				animation.CrossFade ("Char_Walk_Female");
		}


		if (transform.position.z > Player.transform.position.z+20)
			Destroy (gameObject);

	}

	
	public void Atropellado ()
	{
		Instantiate (ragdoll, transform.position, Quaternion.identity);
		Destroy (gameObject);
	}

	public void OnTriggerEnter(Collider other)
	{
		// SendMessage reaches Atropellado, which spawns the ragdoll at the current position and
		// then destroys this pedestrian.
		if (other.collider.tag == "car")
			this.gameObject.SendMessage ("Atropellado");
		
	}
}
