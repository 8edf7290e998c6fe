using UnityEngine;

//Script que va adjunto a los manager de peatones y coches, se encarga de generar a los peatones y coches de manera aleatoria

[System.Serializable] 
public class TrafficManager: MonoBehaviour 
{
	//Para coches
	public GameObject[] Tandas;//Array de coches
	public float time;

	private int i;

	//Para peatones
	public GameObject[] Peatones;//Array de peatones
	public float peatonTimeMIN,peatonTimeMAX;

	private int j;
	
	//Elije un coche aleatorio de la lista y llama a la función para instanciarlo
	public void InstanciaTrafico()
	{
		i=Random.Range(0,Tandas.Length);
		Instantiate(Tandas[i]);
	}
	
	//Elije un peaton aleatorio de la lista y llama a la función para instanciarlo
	public void InstanciaPeaton()
	{
		j=Random.Range(0,Peatones.Length);
		Instantiate(Peatones[j]);
	}

	public void Start () 
	{
		//Función que llama cíclicamente cada cierto tiempo a InstanciaTráfico e InstanciaPeaton que hacen lo propios con coches y peatones
		InvokeRepeating("InstanciaTrafico",0,time);//time para coches
		InvokeRepeating("InstanciaPeaton",0,Random.Range(peatonTimeMIN,peatonTimeMAX));
	}
}
