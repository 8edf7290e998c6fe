using UnityEngine;

[System.Serializable]
public partial class AspectRatioMenu : MonoBehaviour
{
	public int posicion;
	public int borde;
	public bool play;
	public bool exit;
	
	public void Awake ()
	{
		// Resets timeScale to 1, whatever value it was left at, so the menu runs at normal speed.
		Time.timeScale=1;
		transform.position=Vector3.zero;
		// This is the same right-edge X as AspectRatio. Cases 1, 2 and 8 keep it.
		SetInsetX(Screen.width - guiTexture.pixelInset.width - borde);
		// situamos el Gui en la esquina superior derecha
	}
	
	public void Start ()
	{
		if (posicion==0) {
			//Situa el GUI en la parte central del mismo
			SetInsetX(Screen.width/2 - guiTexture.pixelInset.width/2);
			SetInsetY(Screen.height - guiTexture.pixelInset.height - borde);
		}
		else if (posicion==1) {
			// Situa el Gui en la esquina inferior derecha
			SetInsetY(Screen.height - (guiTexture.pixelInset.height*2) - (borde*2));
		}
		else if (posicion==2) {
			// Situa el gui en la esquina superior izquierda
			SetInsetY(borde);
		}
		else if (posicion==3) {
			// Situa el GUI en el centro de la pantalla a la izquierda
			SetInsetY(Screen.height/2 - guiTexture.pixelInset.height/2);
			SetInsetX(Screen.width/2 - guiTexture.pixelInset.width/2);
		}
		else if (posicion==4) {
			SetInsetY(Screen.height/2 - guiTexture.pixelInset.height/2);
			SetInsetX(borde);
		}
		else if (posicion==5) {
			SetInsetY(Screen.height/2 + guiTexture.pixelInset.height);
			SetInsetX(Screen.width/2 - guiTexture.pixelInset.width/2);
		}
		else if (posicion==6) {
			SetInsetY(borde);
			SetInsetX(Screen.width/2 - guiTexture.pixelInset.width/2);
		}
		else if (posicion==7) {
			SetInsetY(borde);
			SetInsetX(borde);
		}
		else if (posicion==8) {
			// Situa el GUI debajo de la bateria en l aparte superior de la pantalla, en medio.
			SetInsetY(Screen.height - (guiTexture.pixelInset.height*4) - (borde*4));
		}
		else
			Debug.Log ("Valor incorrecto para POSICION");
	}
	
	/// <summary>
	/// Only a single touch in its Began phase counts. Two fingers do nothing, and a held touch
	/// fires once.
	/// </summary>
	public void  Update ()
	{
		//1 toque: 0
		//id de ese toque: 0
		if (Input.touchCount == 1) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				if (guiTexture.HitTest(Input.GetTouch(0).position)) {
					// exit is checked first, so a button with both flags set quits.
					if (exit) {
						Application.Quit();
					}
					else if(play) {
						// Camera.main needs an AudioSource. Its sound is stopped before scene 0
						// loads.
						Camera.main.audio.Stop();
						Application.LoadLevel(0);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Copy, change and reassign, because Rect is a struct.
	/// </summary>
	private void SetInsetX (float x)
	{
		Rect inset = guiTexture.pixelInset;
		inset.x = x;
		guiTexture.pixelInset = inset;
	}
	
	private void SetInsetY (float y)
	{
		Rect inset = guiTexture.pixelInset;
		inset.y = y;
		guiTexture.pixelInset = inset;
	}
}
