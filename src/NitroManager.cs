using UnityEngine;
using System.Collections;

[System.Serializable] 
public class NitroManager : MonoBehaviour 
{
	public AudioClip collectBidonSound;//AudioClip que suena cuando recogemos un Bidón
	public AudioClip noGasSound;//AudioClip que suena cuando acabamos el nivel
	public GameObject Player, Hospital, TimerGO, NextLevelGO, VidaEnfermoGO;
	public Camera Camara;
	public GameObject GUICamara;
	private float distanceHospital,distanceMAX;
	
	//Inicializaciones
	public void Start () 
	{
		Time.timeScale = 1;
		distanceMAX = Vector3.Distance(this.Player.transform.position, Hospital.transform.position);
		NextLevelGO.SetActive(false);
	}
	
	public void Update ()
	{
		distanceHospital = (Vector3.Distance(this.Player.transform.position, Hospital.transform.position))/distanceMAX;
		Vector3 escala = transform.localScale;
		escala.x = distanceHospital;
		transform.localScale = escala;
		
		if(!((distanceHospital*distanceMAX)>30))
			StartCoroutine(Pausa());
	}
	//Corrutina para parar el juego
	public IEnumerator Pausa()
	{
		enabled = false;//Se para el Update para que la corrutina no se lance otra vez
		Player.BroadcastMessage("ParaSonido");
		yield return new WaitForSeconds(3);
		Time.timeScale = 0.1F;
		audio.Stop(); 
		audio.PlayOneShot(noGasSound);
		Player.audio.Stop();
		NextLevelGO.SetActive(true);
		TimerGO.SendMessage("NextLevel");
		VidaEnfermoGO.SendMessage("NextLevel");
		Destroy(this);
	}
}
