/*
 * Switches the siren sound and the Luces object on for the first 10 seconds after level load, then
 * only while the nearest "car"-tagged object is within distanciaCoches. A ParaSonido message sets
 * para, after which volume stays at zero.
 */
using UnityEngine;

[System.Serializable] 
public class SirenaSound : MonoBehaviour 
{
	
	private float distanciaCoches = 100.0F; 
	private GameObject Coche; 
	public GameObject Luces;
	
	private bool para;
	
	public SirenaSound()
	{
		distanciaCoches=100.0f;
	}
	
	//Si se encuentra en un margen de tiempo encendemos la sirena
	public void Update () 
	{
		if(!para)
		if(Time.timeSinceLevelLoad >= 10) 
		{ 
		Coche=EncuentraCocheCercano(); 
		// The else pairs with the distance check, so when no car exists neither branch runs and
		// the sound and lights keep their last state.
		if(Coche)
			if(Vector3.Distance(transform.position,Coche.transform.position)< distanciaCoches)
			{
				audio.volume =1;
				Luces.SetActive(true); 
			}
			else
			{
			audio.volume =0;
			Luces.SetActive(false); 
			} 
		} 
		else 
		{ 
		audio.volume =1;
		Luces.SetActive(true); 
		}
		else
		{
			audio.volume =0;
		}
	}
		
		
	public GameObject EncuentraCocheCercano() //Busca Coches Cercanos
	{
		//Encuentra el coche tráfico más cercano y lo devuelve
		GameObject [] Cars = null;
		Cars  = GameObject.FindGameObjectsWithTag("car");
		GameObject CarCercano = null;
		float distance = Mathf.Infinity;
		for (int i = 0; i < Cars.Length; i++)
		{
			Vector3 diff = Cars[i].transform.position - transform.position;
			// Squared distance keeps the same ordering without a square root.
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance)
			{
				CarCercano = Cars[i];
				distance = curDistance;
			}
		}	
		return CarCercano;
	}
	
	public void ParaSonido ()
	{
		para=true;
	}
}
