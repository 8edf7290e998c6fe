using UnityEngine;

[System.Serializable]
public partial class OnMouseEvents : MonoBehaviour
{
	public string id;
	
	public void OnMouseDown ()
	{
		// Los botones cuelgan del objeto de MenuControl, que recibe el boton pulsado
		gameObject.SendMessageUpwards("OnButton", this);
	}
}
