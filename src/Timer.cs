using UnityEngine;
using System.Collections;

//Script que muestra en pantalla el tiempo, calcula la puntuación del nivel y la guarda y además controla la carga
//de los niveles y maneja el inicio y cierre del nivel

[System.Serializable] 
public class Timer : MonoBehaviour 
{
	long seconds;//Segundos del nivel
	long minutes;//Minutos del nivel
	long secondsAux;//Segundos del nivel excluyendo lo relativo a los minutos
	int pointsInt;//Puntuación de tiempo
	int pointsAcu;//Puntuación de nivel
	int puntuacionFinal;//Suma de ambas puntuaciones
	
	bool ultimoNivel=false;//Booleano que comprueba si es el último nivel y es la última pantalla
	
	[System.NonSerialized]
	static bool partidaPar=false;
	
	public void Start () 
	{
		guiText.enabled = false;
	}

	public void Update () 
	{
		seconds = (long)Time.timeSinceLevelLoad;//Se actualiza el tiempo de nivel
		minutes= (seconds / 60);
		secondsAux= seconds-(minutes*60);
	}
	
	//Si nos matan paramos el juego y al resetear el tiempo se reinicia el nivel 1
	public IEnumerator GameOver ()
	{
		puntuacionFinal=PlayerPrefs.GetInt("puntos");
		yield return new WaitForSeconds (0.7f);
		PlayerPrefs.SetInt("equipo",0);
		PlayerPrefs.Save();
		Application.LoadLevel (1);
	}
	
	//Controla el mostrar la puntuación, realizar el cálculo del nivel,cargar la próxima pantalla
	//al acabar el nivel, cargar los distintos archivos
	
	//La puntuación se lleva en archivos y PlayerPrefs
	//PlayerPrefs.GetInt("puntos") -> Guarda los puntos acumulados
	//PlayerPrefs.GetInt("level") -> Guarda la máxima pantalla alcanzada
	//PlayerPrefs.GetInt("equipo") ->Guarda el número de equipo que está usando la partida
	public IEnumerator NextLevel ()
	{
		guiText.enabled = true;
		//Se muestra el tiempo en pantalla
		if(secondsAux<10)
			guiText.text = "0"+minutes+":0"+secondsAux+" min";
		else
			guiText.text = "0"+minutes+":"+secondsAux+" min";

		if(Application.loadedLevelName=="1")
		{
			if(PlayerPrefs.GetInt("level")<3)
				PlayerPrefs.SetInt("level",2);
			pointsAcu=100;
		}
		else if(Application.loadedLevelName=="2")
		{
			if(PlayerPrefs.GetInt("level")<4)
				PlayerPrefs.SetInt("level",3);
			pointsAcu=200;
		}
		else if(Application.loadedLevelName=="3")
		{
			if(PlayerPrefs.GetInt("level")<5)
				PlayerPrefs.SetInt("level",4);
			pointsAcu=300;
		}
		else if(Application.loadedLevelName=="4")
		{
			if(PlayerPrefs.GetInt("level")<6)
				PlayerPrefs.SetInt("level",5);
			pointsAcu=400;
		}
		else if(Application.loadedLevelName=="5")
		{
			PlayerPrefs.SetInt("level",6);
			pointsAcu=500;
		}
		else if(Application.loadedLevelName=="6")
		{
			PlayerPrefs.SetInt("level",6);
			pointsAcu=600;
			ultimoNivel=true;	
		}
		pointsInt=Mathf.RoundToInt(seconds);//Se asignan los segundos a pointsInt
		pointsInt=(1/pointsInt+100);
		pointsInt=Mathf.RoundToInt(pointsInt);//Se calcula la división y se le suma 100 (A cuanto menos tiempo se tarde en acabar el nivel mejor)
		PlayerPrefs.SetInt("puntos",pointsInt+pointsAcu);//Guardamos la suma con la puntuación acumulada
		PlayerPrefs.SetInt("equipo",0);
		PlayerPrefs.Save();
		puntuacionFinal=PlayerPrefs.GetInt("puntos");//Obtenemos la puntuación total
		partidaPar = !(partidaPar);
		if(partidaPar)
			InterstitialControl.ShowRandomInterstitial(); //Llamamos a la función que muestra anuncios aleatorios del Ad Mob
		else
			InterstitialControl.ShowUnityAdsVideo();
		
		yield return new WaitForSeconds(0.7f);
		if(ultimoNivel==false)//Si no es el último nivel(nivel 6)
			Application.LoadLevel (Application.loadedLevel+1);//Se carga el nivel posterior
		else // Si no, se carga la pantalla final
			Application.LoadLevel (8);
	}
}
