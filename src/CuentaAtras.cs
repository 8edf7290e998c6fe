/*
 * Runs a timed sequence of four GUIText labels. Start shows only tres, then the coroutine moves to
 * dos, uno and GO, waiting tiempo seconds before each change. It then hides GO and destroys its
 * own object. In the scene named "1", Tutorial stays hidden for the whole sequence and is shown
 * again at the end.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class CuentaAtras : MonoBehaviour
{
	public GUIText tres;
	public GUIText dos;
	public GUIText uno;
	public GUIText GO;
	public GameObject Tutorial;
	public float tiempo;
	
	public void Start ()
	{
		tres.enabled=true;
		dos.enabled=false;
		uno.enabled=false;
		GO.enabled=false;
		if(Application.loadedLevelName=="1") {
			Tutorial.SetActive(false);
		}
		StartCoroutine(IniciaCuenta());
	}
	
	public IEnumerator IniciaCuenta ()
	{
		yield return new WaitForSeconds (tiempo);
		tres.enabled=false;
		dos.enabled=true;
		yield return new WaitForSeconds (tiempo);
		dos.enabled=false;
		uno.enabled=true;
		yield return new WaitForSeconds (tiempo);
		uno.enabled=false;
		GO.enabled=true;
		yield return new WaitForSeconds (tiempo);
		GO.enabled=false;
		if(Application.loadedLevelName=="1") {
			Tutorial.SetActive(true);
		}
		Destroy(gameObject);
	}
}
