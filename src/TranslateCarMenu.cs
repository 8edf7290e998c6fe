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

		if(transform.position.z < -300)
		{
			float a = ZposicionInit;
			Vector3 j = transform.position;
			j.z = a;
			transform.position= j;

			float x = XposicionInit;
			Vector3 y = transform.position;
			y.x = x;
			transform.position = y;
				
			float z = YposicionInit;
			Vector3 @as = transform.position;
			@as.y = z;
			transform.position= @as;
		}
	
	}
}
