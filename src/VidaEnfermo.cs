/*
 * Tracks a patient's life starting at 100, draining it every frame and through decreaseLife hits.
 * It shows the remaining life as this object's x scale and beats a heart object and sound at
 * intervals that shorten as life falls. At zero it shows GameOverGO, slows time to 0.1, plays
 * alarms, messages TimerGO and disables itself. NextLevel stops all of this.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VidaEnfermo : MonoBehaviour
{
	public AudioClip palpitacion;
	float vidaEnfermo;
	float perdidaDeVida=0.5f;
	float marcaVida;
	public GameObject corazon;
	public float tamanioCorazonMAX;
	public float tamanioCorazonMIN;
	float rate;
	float next;
	public GameObject GameOverGO;
	public Camera GuiCamera;
	public Camera Camara;
	public AudioClip pitidos;
	public AudioClip noGasSound;
	static VidaEnfermo instance;
	public GameObject TimerGO;
	bool enHospital = false;
	
	public void Start ()
	{
		instance = this;
		// Values 1 to 4 set the drain to 0.9 down to 0.6 per second; any other value keeps 0.5.
		int i = PlayerPrefs.GetInt ("equipo");
		if (i == 1)
			perdidaDeVida = 0.9f;
		else if (i == 2)
			perdidaDeVida = 0.8f;
		else if (i == 3)
			perdidaDeVida = 0.7f;
		else if (i == 4)
			perdidaDeVida = 0.6f;
		
		vidaEnfermo = 100;
		rate = 2;
		GameOverGO.SetActive (false);
	}

	/// <summary>
	/// Each call removes perdidaDeVida × 15, for example 13.5 at 0.9. It does nothing until Start
	/// has set instance.
	/// </summary>
	public static void decreaseLife ()
	{
		if (instance != null)
			instance.vidaEnfermo -= instance.perdidaDeVida * 15;
	}
	
	public void Update ()
	{ if(!enHospital){
		vidaEnfermo -= perdidaDeVida * Time.deltaTime;
		// marcaVida is life as a 0–1 fraction, so 50 life gives an x scale of 0.5.
		marcaVida = vidaEnfermo / 100;
		
		
		Vector3 escala = transform.localScale;
		escala.x = marcaVida;
		transform.localScale = escala;
		
		if (Time.time > next) {
			next = Time.time + rate;
			StartCoroutine (Palpita ());
		}
		
		// The beat interval is 2 s at full life and 1 s at half life, and it takes effect after
		// the beat already scheduled.
		rate = marcaVida * 2;
		
		if (vidaEnfermo <= 0 && !GameOverGO.activeSelf) {
			GameOverGO.SetActive (true);
			GuiCamera.enabled = false;
			Camara.audio.PlayOneShot (pitidos);
			Time.timeScale = 0.1f;
			audio.Stop ();
			audio.PlayOneShot (noGasSound);
	
			TimerGO.SendMessage ("GameOver");
			// Disabling the component stops Update, so the game-over branch runs only once.
			enabled = false;
		}
	}		
	}
	
	public IEnumerator Palpita ()
	{
		corazon.transform.localScale = new Vector3 (tamanioCorazonMAX, tamanioCorazonMAX, tamanioCorazonMAX);
		audio.Stop ();
		audio.PlayOneShot (palpitacion);
		yield return new WaitForSeconds(0.25F);
		corazon.transform.localScale = new Vector3 (tamanioCorazonMIN, tamanioCorazonMIN, tamanioCorazonMIN);
	}
	
	public void NextLevel ()
	{
		this.enHospital = true;
	}
}
