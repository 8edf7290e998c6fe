using UnityEngine;


[System.Serializable]
public partial class ShiftTexture : MonoBehaviour
{
	
	// L-R, U-D, and L-R&&D-U
	//Para tocar las variables desde el editor
	public ScrollDirection direction;
	// movimiento inverso
	public bool reverse;
	// Posicion final del movimiento
	public float damping = 1;
	// Aplica la textura a ese material.
	private Material mat;
	
	/// <summary>
	/// Needs a Renderer on the same GameObject, or reading its material throws. Renderer.material
	/// gives this renderer its own instance, so other objects sharing the material do not scroll.
	/// </summary>
	public void Start ()
	{
		// Toma el componente Renderer unido a el GameObject.
		Renderer rend = (Renderer)GetComponent (typeof(Renderer));
		// Obtiene el material unido a el componente Renderer.
		mat = rend.material;
	}
	
	public void Update ()
	{
		// Calcula el cambio de movimiento de la textura
		float offset;
		// Comprueba que exista el material
		if (mat != null) {
			// Speed is damping texture units per second, independent of frame rate. Damping 0.5 at
			// 60 fps moves about 0.0083 per frame.
			offset = damping * Time.deltaTime;
			// Movimientos para la textura 
			switch (direction) {
			// De izq a derecha
			case ScrollDirection.LeftToRight:
				mat.mainTextureOffset = new Vector2(mat.mainTextureOffset.x - offset, mat.mainTextureOffset.y);
				break;
				// De abajo hacia arriba
			case ScrollDirection.DownToUp:
				mat.mainTextureOffset = new Vector2(mat.mainTextureOffset.x, mat.mainTextureOffset.y - offset);
				break;
				// Apira las dos. De izq a derecha y de abajo hacia arriba		
			case ScrollDirection.LeftToRightAndDownToUp:
				// Both axes move by the same amount, giving a diagonal scroll. The second line
				// reads the offset the first line just wrote.
				mat.mainTextureOffset = new Vector2(mat.mainTextureOffset.x - offset, mat.mainTextureOffset.y);
				mat.mainTextureOffset = new Vector2(mat.mainTextureOffset.x, mat.mainTextureOffset.y - offset);
				break;
			}
		}
	}
}
