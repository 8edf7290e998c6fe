using UnityEngine;

//Script que va adjunto a los focos de los coches de la policía, se encarga de girarlos comparados con respecto del coche
[System.Serializable] 
public class RotatePoliceLight : MonoBehaviour 
{
	public void Update () 
	{
		transform.Rotate (Vector3.up * 450 * Time.deltaTime);
	}
}
