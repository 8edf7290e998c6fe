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
	speed *=3;
	Player = GameObject.FindGameObjectWithTag("Player");
	YposicionInit = transform.localPosition.y;

	luz1.light.enabled = false;
	luz2.light.enabled = false;
	}
	
	public void Update ()
	{
		if (!inverso)
			transform.Translate (-Vector3.forward * Time.deltaTime * (-speed-TranslateA.speed));
		else
			transform.Translate (Vector3.forward * Time.deltaTime * (speed-TranslateA.speed));

		if (!inMenu)
			if (transform.position.z > Player.transform.position.z+20)
				Destroy (gameObject);



		
		if (chocado) {
			float a = Mathf.PingPong(Time.time, 0.01f);
			Quaternion j = transform.localRotation;
			j.z = a;
			transform.localRotation = j;

			float x = Mathf.PingPong(Time.time, 0.1f);
			Quaternion y = transform.localRotation;
			y.x = x;
			transform.localRotation = y;

			if (inverso)
				transform.Translate (-Vector3.right * Time.deltaTime * (-speed-TranslateA.speed));
		}
		else
		{
			int z = 0;
			Quaternion @as = transform.localRotation;
			@as.z = z;
			transform.localRotation = @as;
	
			int bo = 0;
			Quaternion bp = transform.localRotation;
			bp.x = bo;
			transform.localRotation = bp;
	
			float bq = YposicionInit;
			Vector3 br = transform.localPosition;
			br.y = bq;
			transform.localPosition = br;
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
