using UnityEngine;

//Script que va adjunto al enfermo, se encarga de hacer sonar los distintos sonidos del enfermo al chocar
//y de llamar los mensajes necesarios al chocar 

[System.Serializable] 
public class OnCollision : MonoBehaviour 
{
	public AudioClip crash1,crash2,heySound,crazySound,dolor1,dolor2,dolor3,watchOutSound;
	public GameObject crashSoundGO,crashSound2GO,crashSound3GO;
	
	
	//Acciones al chocar con un Collider
	public void OnTriggerEnter (Collider other) 
	{
		//Cuando choca contra un coche se hace sonar los distintos sonidos de crash según el random generado
		//Y se llaman funciones necesarias
		//Cuando choca contra un peatón se llama a la función Atropellado y sólo se hace sonar ese sonido
		
		if (other.collider.tag=="car")
		{
			other.collider.gameObject.SendMessage("FisicaYLuces");
			gameObject.SendMessage("Chocar");
			int sonido=Random.Range(0,3);
			if(sonido==0)
			{
				crashSoundGO.audio.PlayOneShot (crash1);
				crashSound2GO.audio.PlayOneShot (heySound);
				crashSound3GO.audio.PlayOneShot (dolor1);
				VidaEnfermo.decreaseLife();
			}
			else if(sonido==1)
			{
				crashSoundGO.audio.PlayOneShot (crash2);
				crashSound2GO.audio.PlayOneShot (crazySound);
				crashSound3GO.audio.PlayOneShot (dolor2);
				VidaEnfermo.decreaseLife();
			}
			else
			{
				crashSoundGO.audio.PlayOneShot (crash2);
				crashSound2GO.audio.PlayOneShot (watchOutSound);
				crashSound3GO.audio.PlayOneShot (dolor3);
				VidaEnfermo.decreaseLife();
			}
			TranslateA.speed = -0.1f;//Se resetea la velocidad del coche del enfermo
		}
		if (other.collider.tag=="peaton")
		{	
			other.collider.gameObject.SendMessage("Atropellado");
		}
	}
	
	//Acciones al mantener colisión con un Collider
	public void OnTriggerStay (Collider other) 
	{       
		//Cuando detectamos que colisionamos con un objeto "destroy"
		//llamamos a la función correspondiente que destruirá a ese objeto y al enfermo también
	  if (other.collider.tag=="destroy")
      	{
       		other.collider.gameObject.SendMessageUpwards("Destruir");
		}
	}
}
