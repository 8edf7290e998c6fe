/*
 * On start, saves "level" as 1 and "equipo" as 0 when either key is missing, then loads scene
 * index 1 after timeLoading seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class LoadingControl : MonoBehaviour
{
	public int timeLoading;
	
	public void Start ()
	{
		StartCoroutine(TimeLoading());

		if (!PlayerPrefs.HasKey ("level")) {
			PlayerPrefs.SetInt ("level",1);
		}
		if (!PlayerPrefs.HasKey ("equipo")) {
			PlayerPrefs.SetInt ("equipo",0);
		}
		PlayerPrefs.Save ();
	}


	public IEnumerator TimeLoading ()
	{
		yield return new WaitForSeconds(timeLoading);
		Application.LoadLevel(1);
	}
}
