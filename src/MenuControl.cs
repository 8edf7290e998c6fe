/*
 * Drives a menu with two panels, Menu and Levels. Start shows Menu, hides Levels and the loading
 * texture, shows an interstitial, and reads the highest unlocked level from the saved "level" key.
 * OnButton, run as a coroutine for a pressed OnMouseEvents, opens Levels on "play". For "levelN"
 * it either plays a refusal sound or shows the loading texture and loads a scene after two
 * seconds. Escape steps back or quits. ActivaShop and DesactivaShop hide both panels or restore
 * Menu after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
[RequireComponent (typeof (AudioSource))]
public partial class MenuControl : MonoBehaviour
{
	public Camera cam;
	public AudioClip touchSound;
	public AudioClip noStarsSound;
	public GameObject Menu;
	public GameObject Levels;
	public GUITexture GUITextureLoading;
	private int levelLast;

	public void Start ()
	{
		Time.timeScale=1;
		GUITextureLoading.enabled=false;
		Menu.SetActive(true);
		Levels.SetActive(false);
		InterstitialControl.ShowRandomInterstitial();
		// Read only here, so levels unlocked later are not seen until this scene starts again.
		levelLast = PlayerPrefs.GetInt ("level");
	}
	
	public void Update ()
	{
		// Salir con el boton atras
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Levels is checked first, so Escape from the level list returns to Menu instead of
			// quitting. If neither panel is active, as after ActivaShop, Escape does nothing.
			if(Levels.activeSelf) {
				Menu.SetActive(true);
				Levels.SetActive(false);
			}
			else if(Menu.activeSelf) {
				Application.Quit();
			}
		}
	}

	[System.NonSerialized]
	private static bool partidaPar;
	int amount;
	
	RaycastHit hit;
	
	private bool play;
	
	/// <summary>
	/// Each levelN branch loads scene index N+1, so level1 loads 2 and level6 loads 7. Once a load
	/// begins, play blocks further level presses during the two-second wait.
	/// </summary>
	public IEnumerator OnButton (OnMouseEvents button)
	{
		if (button.id.Equals ("play")) {
			// reproduce el sonido
			AudioSource.PlayClipAtPoint (touchSound, Vector3.zero);
			Menu.SetActive(false);
			Levels.SetActive(true);
		}
		if (button.id.Equals ("level1") && !play) {
			// reproduce el sonido
			if (levelLast < 1) {
				AudioSource.PlayClipAtPoint(noStarsSound, Vector3.zero);
			} else {
				play = true;
				AudioSource.PlayClipAtPoint (touchSound, Vector3.zero);
				GUITextureLoading.enabled=true;
				yield return new WaitForSeconds(2);
				Application.LoadLevel (2);
			}
		}
		if (button.id.Equals ("level2") && !play) {
			// reproduce el sonido
			if (levelLast < 2) {
				AudioSource.PlayClipAtPoint(noStarsSound, Vector3.zero);
			} else {
				play = true;
				AudioSource.PlayClipAtPoint (touchSound, Vector3.zero);
				GUITextureLoading.enabled=true;
				yield return new WaitForSeconds(2);
				Application.LoadLevel (3);
			}
		}
		if (button.id.Equals ("level3") && !play) {
			// reproduce el sonido
			if (levelLast<3) {
				AudioSource.PlayClipAtPoint(noStarsSound, Vector3.zero);
			} else {
				play = true;
				AudioSource.PlayClipAtPoint (touchSound, Vector3.zero);
				GUITextureLoading.enabled=true;
				yield return new WaitForSeconds(2);
				Application.LoadLevel (4);
			}
		}
		if (button.id.Equals ("level4") && !play) {
			// reproduce el sonido
			if (levelLast<4) {
				AudioSource.PlayClipAtPoint(noStarsSound, Vector3.zero);
			} else {
				play = true;
				AudioSource.PlayClipAtPoint (touchSound, Vector3.zero);
				GUITextureLoading.enabled=true;
				yield return new WaitForSeconds(2);
				Application.LoadLevel (5);
			}
		}
		if (button.id.Equals ("level5") && !play) {
			// reproduce el sonido
			if (levelLast<5) {
				AudioSource.PlayClipAtPoint(noStarsSound, Vector3.zero);
			} else {
				play = true;
				AudioSource.PlayClipAtPoint (touchSound, Vector3.zero);
				GUITextureLoading.enabled=true;
				yield return new WaitForSeconds(2);
				Application.LoadLevel (6);
			}
		}
		if (button.id.Equals ("level6") && !play) {
			// reproduce el sonido
			if (levelLast<6) {
				AudioSource.PlayClipAtPoint(noStarsSound, Vector3.zero);
			} else {
				play = true;
				AudioSource.PlayClipAtPoint (touchSound, Vector3.zero);
				GUITextureLoading.enabled=true;
				yield return new WaitForSeconds(2);
				Application.LoadLevel (7);
			}
		}
	}

	public IEnumerator ActivaShop ()
	{
		yield return new WaitForSeconds(0.2f);
		Menu.SetActive(false);
		Levels.SetActive(false);
	}

	public IEnumerator DesactivaShop ()
	{
		yield return new WaitForSeconds(0.2f);
		Menu.SetActive(true);
		Levels.SetActive(false);
	}
}
