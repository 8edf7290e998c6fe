using UnityEngine;
//Script que va adjunto a las ruedas y efectos del radar de la policía, se encarga de rotar las ruedas y efecto del radar y destruir las ruedas al chocar

[System.Serializable] 
public class Rotate : MonoBehaviour 
{
	public bool wheel;//Booleano para definir si se trata de las ruedas o del radar
	
	public Rotate()
	{
		wheel=true;
	}
	
	public void Update () 
	{
		if(wheel==true) 
			transform.Rotate (Vector3.right *TranslateA.speed * -100 * Time.deltaTime);	//Giro de ruedas respecto a la velocidad del coche
		else
			transform.Rotate (Vector3.up *90 * Time.deltaTime);
	}
	
	public void Destruir()
	{		
		Destroy(this.gameObject);
	}
}
