/*
 * Writes SpainText to this object's GUIText when the system language is Spanish, and EnglishText
 * for every other language. The object is destroyed ten seconds after Start.
 */
using UnityEngine;

[System.Serializable]
public partial class LanguajeControl : MonoBehaviour
{
	private string idioma;
	private bool spanish;
	private bool nostars;
	private GUIText font;
	public string SpainText;
	public string EnglishText;
	
	public void Awake ()
	{
		idioma = Application.systemLanguage.ToString();
		font = GetComponent(typeof(GUIText)) as GUIText;
	}
	
	public void Start ()
	{
		if (idioma == "Spanish")
			spanish = true;
		else if (idioma == "English")
			spanish = false;
		else
			spanish = false;
		LanguajeText(spanish);
		Destroy(gameObject, 10);
	}
	
	public void LanguajeText (bool spain)
	{
		// Nothing in this class sets nostars, so it keeps its default false and the text is
		// written.
		if (!nostars) {
			if (spain)
				font.text = "" + SpainText;
			else
				font.text = "" + EnglishText;
		}
	}
}
