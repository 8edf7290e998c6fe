using UnityEngine;

[System.Serializable]
public partial class AspectRatio : MonoBehaviour
{
	
	public int posicion;
	public int borde;
	
	/// <summary>
	/// Awake sets X for every posicion. Most cases in Start set only Y, so they keep this
	/// right-edge X.
	/// </summary>
	public void Awake ()
	{
		// situamos el Gui en la esquina superior derecha
		transform.position = Vector3.zero;
		// On a 1280-wide screen, a 128-wide texture with borde 10 starts at x = 1142.
		SetInsetX(Screen.width - guiTexture.pixelInset.width - borde);
	}
	
	public void Start ()
	{
		// Values outside 0..8 only log a message and keep the placement set in Awake.
		if (posicion==0) {
			// Situa el gui en la esquina superior derecha;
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
			// Situa el GUI ocupando toda la pantalla
			transform.position = Vector3.zero;
			transform.localScale = Vector3.zero;
			// With position and scale at zero, the pixel inset alone sets the rect, so this fills
			// the screen.
			guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		}
		else if (posicion==4) {
			// Situa el GUI en el centro de la pantalla a la izquierda
			SetInsetY(Screen.height/2 - guiTexture.pixelInset.height/2);
			SetInsetX(borde);
		}
		else if (posicion==5) {
			// Situa el GUI justo debajo del centro de la pantalla
			SetInsetY(Screen.height/2 + guiTexture.pixelInset.height);
			SetInsetX(Screen.width/2 - guiTexture.pixelInset.width/2);
		}
		else if (posicion==6) {
			// Situa el GUI en la parte superior de la pantalla, en medio.
			SetInsetY(borde);
			SetInsetX(Screen.width/2 - guiTexture.pixelInset.width/2);
		}
		else if (posicion==7) {
			// Situa el GUI en la parte superior izquierdade la pantalla, en medio.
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
	/// Rect is a struct, so the inset is copied, changed and assigned back. Setting pixelInset.x
	/// directly would not compile.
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
