using UnityEngine;
using System.Collections;

//Script que va adjunto a la lluvia, se encarga de mostrar el efecto aleatoriamente durante un tiempo determinado

[System.Serializable] 
public class RainManager : MonoBehaviour 
{
	//Margenes de la lluvia random
	public int rainMIN;
	public int rainMAX;
	
	//Margenes del tiempo hasta la próxima lluvia random
	public int nextRainMIN;
	public int nextRainMAX;
	
	public float thunderTime;//Valor del efecto thunder
	
	public float volumenRainSound;	
	public AudioClip thunderSound;

	public GameObject thunderLight;
	public GameObject FX_Rain;
	public GameObject FX_Split;

	private float fogInit;//Densidad de niebla inicial de la escena
	[System.NonSerialized]
	public static bool rainFog = false;//Booleano que marca si ha comenzado o no la lluvia
	public float fogMAX;//Densidad máxima a la que aumentará la niebla al llover
	public float timeChangeFog;//Valor del efecto de fade en la niebla

	
	//Inicializaciones de las luces y las particulas del rayo y la lluvia
	public void Awake ()
	{
		thunderLight.light.enabled = false;
		FX_Rain.audio.volume = 0;
		FX_Rain.particleEmitter.emit = false;
		FX_Split.particleEmitter.emit = false;
	}
	
	public void Start ()
	{
		fogInit = RenderSettings.fogDensity;//Se obtiene la densidad de niebla inicial
		rainFog = false;//Cada nivel empieza sin lluvia
		StartCoroutine (WaitRain());//Se arranca la corrutina que espera para lanzar el efecto y mostrar el efecto
	}
	
	//Corrutina que espera un tiempo aleatorio para lanzar el efecto de rayo y realizar la próxima lluvia
	public IEnumerator WaitRain () 
	{
		yield return new WaitForSeconds (Random.Range(nextRainMIN,nextRainMAX));
		StartCoroutine (Rain ());
	}
	
	//Corrutina que genera la lluvia y el rayo cuando es llamada
	public IEnumerator Rain ()
	{
		rainFog =! rainFog;
		audio.PlayOneShot(thunderSound);
		thunderLight.light.enabled = true;
		yield return new WaitForSeconds(thunderTime);
		thunderLight.light.enabled = false;
		FX_Rain.particleEmitter.emit=true;
		FX_Split.particleEmitter.emit=true;
		FX_Rain.audio.volume = volumenRainSound;
		yield return new WaitForSeconds (Random.Range(rainMIN,rainMAX));
		FX_Rain.particleEmitter.emit=false;
		FX_Split.particleEmitter.emit=false;
		FX_Rain.audio.volume = 0;
		rainFog =! rainFog;
		PrepareNextRain();
	}
	
	//Función que llama a la corrutina WaitRain que se encargará de llamar a la función Rain y que después de
	//un tiempo aleatorio se genere la próxima lluvia
	public void PrepareNextRain () 
	{
		StartCoroutine (WaitRain());
	}
	
	//Update de movimiento para el efecto de subida y bajada de densidad de niebla
	public void Update ()
	{
		if(rainFog)
			RenderSettings.fogDensity = Mathf.Lerp (RenderSettings.fogDensity,fogMAX,timeChangeFog * Time.deltaTime);
		else
		{
			RenderSettings.fogDensity = Mathf.Lerp (RenderSettings.fogDensity,fogInit,timeChangeFog * Time.deltaTime);
			FX_Rain.audio.volume = Mathf.Lerp (FX_Rain.audio.volume,0,timeChangeFog * Time.deltaTime);
		}
	}
}
