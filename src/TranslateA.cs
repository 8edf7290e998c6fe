using UnityEngine;

//Script que va adjunto a los manager de peatones y coches, se encarga de mover adelante de un lado a otro a coches de policía
//o al contrario a los coches normales del tráfico

[System.Serializable] 
public class TranslateA : MonoBehaviour 
{
	public bool forwardOrRight;//Booleano que elije si se mueve de arriba a abajo o de un lado a otro respecto a su posición
	
	[System.NonSerialized]
	//Booleano y variables para hacer el efecto de coche frenando
	public static float speed;
	private bool flag2;
	private float speedAux;
	
	private int aceleracion = 5;
	private int freno = 15;
	private int speedMaxima= 101;

	public void Update () 
	{
		//Control de velocidad
		if(Input.GetMouseButton(0) && speed<0.1f)
			{
				if(flag2 == false) 
				{ 
					flag2 = true; 
					speedAux = speed; 
				}
	
				if((Mathf.Abs(speedAux) - Mathf.Abs(speed))<50)	
				speed+=freno*Time.deltaTime;//Es como un frenazo
			}
			else
				flag2=false;

		if(speed > -speedMaxima)
		speed-=10*Time.deltaTime;//Para aumentar la velocidad cada frame
		//Translación del coche
		if(forwardOrRight==true)//Mueve el coche de arriba a abajo o de un lado a otro
			transform.Translate(-Vector3.forward*Time.deltaTime*speed); 
		else
			transform.Translate(Vector3.right*Time.deltaTime*speed); 
	}
}
