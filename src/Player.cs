using UnityEngine;
using System.Collections;

//Script que va adjunto al enfermo, se encarga de el mapeo de los controles elegidos
//además de controlar los límites de la carretera y el sonido del enfermo

[System.Serializable] 
public class Player : MonoBehaviour 
{
	public float speed = 6f;
	public Transform IzqXPos,DchXPos,ArribaPos,AbajoPos;//Posiciones máximas y mínimas del enfermo
	public GameObject guardaRailSoundGO;
	public GameObject guardaRailParticlesIZQ,guardaRailParticlesDCH,guardaRailParticlesIZQ2,guardaRailParticlesDCH2;
	public bool ControlMovil;//Elección del control (movil o no movil)

	private Vector3 moveDirection = Vector3.zero;
	private CharacterController controller;
	private bool flag2,chocado,fin;
	private float speedAux;
	
	private float YposicionInit;
	private int grado=180;//Grado máximo que puede inclinarse el enfermo al girar
	
	private float distanciaPeatones = 40.0F;
	private GameObject Peaton;
	
	private GameObject Camara;
	public GameObject claxonGO;

	//Inicializaciones de los valores, particulas y obtención del Character Controller del enfermo
	public void Start (){
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		guardaRailSoundGO.audio.volume=0;
		guardaRailParticlesIZQ.particleEmitter.emit=false;
		guardaRailParticlesDCH.particleEmitter.emit=false;
		guardaRailParticlesIZQ2.particleEmitter.emit=false;
		guardaRailParticlesDCH2.particleEmitter.emit=false;
		YposicionInit = transform.localPosition.y;
		claxonGO.audio.volume=0;
		Camara= GameObject.FindWithTag ("MainCamera");
	}

	public void Update (){	
		
		//Control del enfermo//		
		if(!fin)//Si no hemos llegado al hospital y no ha acabado el nivel
		{
			if(ControlMovil)//Lógica de movimiento con los dedos
			{
				if(Input.touchCount>0)//Si está tocando la pantalla
					if(Input.GetTouch(0).phase==TouchPhase.Moved)//Si ha detectado movimiento
					{			
						Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
						if(TranslateA.speed<-60)
							transform.Translate((-touchDeltaPosition.x*Time.deltaTime* (TranslateA.speed/speed)),0, -touchDeltaPosition.y * Time.deltaTime * (TranslateA.speed /(speed*2.5f))); 
						else
							transform.Translate((-touchDeltaPosition.x*Time.deltaTime* (TranslateA.speed/speed)),0, -touchDeltaPosition.y * Time.deltaTime * (TranslateA.speed /(speed*4.5f))); 
					}
			}
			else//Lógica de movimiento con el mando (teclado)
			{
				float i=Mathf.Abs(Input.GetAxis("Horizontal"));
				if(TranslateA.speed<-60 && i>0.2f)//Si la velocidad del coche del enfermo es menor que -60
					transform.position -= new Vector3(Input.GetAxis("Horizontal") *Time.deltaTime * -(TranslateA.speed *4.5f)/speed,0, 0);//Se multiplica el axis (input teclado horizontal)por el tiempo y por el valor de la velocidad del coche
				else if(TranslateA.speed>-60 && i>0.2f)
					transform.position -= new Vector3(Input.GetAxis("Horizontal") *Time.deltaTime *-(TranslateA.speed *6.5f)/speed,0, 0);
			}
			
			if((transform.position.z <= ArribaPos.position.z) || (transform.position.z >= AbajoPos.position.z)) //Si se sale de los límites horizontales (arriba-abajo)
				{
					float Z=Mathf.Clamp(transform.position.z,ArribaPos.position.z,AbajoPos.position.z);//Se vuelve a colocar al enfermo en su límite
					transform.position=new Vector3(transform.position.x,transform.position.y,Z);
				}
			if((transform.position.x <= IzqXPos.position.x) || (transform.position.x >= DchXPos.position.x)) //Si se sale de los límites verticales (laterales)
			{
				float X=Mathf.Clamp(transform.position.x,IzqXPos.position.x,DchXPos.position.x);//Se vuelve a colocar al enfermo en su límite
				transform.position=new Vector3(X,transform.position.y,transform.position.z);
				//Se hacen sonar las partículas y el sonido de rozar con el guardail
				guardaRailSoundGO.audio.volume=1;
				if(X<0)
				{
					guardaRailParticlesDCH.particleEmitter.emit=true;
					guardaRailParticlesDCH2.particleEmitter.emit=true;
				}
				else
				{
					guardaRailParticlesIZQ.particleEmitter.emit=true;
					guardaRailParticlesIZQ2.particleEmitter.emit=true;
				}
				if(TranslateA.speed<0.1f)
				{
					Velocimeter.frenandose=true;
					if(flag2 == false) 
					{ 
						flag2 = true; 
						speedAux = TranslateA.speed; 
					}
	
					if((Mathf.Abs(speedAux) - Mathf.Abs(TranslateA.speed))<50)
					TranslateA.speed+=15*Time.deltaTime;
				}
			}
			else
			{
				flag2=false;
				Velocimeter.frenandose=false;
				guardaRailSoundGO.audio.volume=0;
				guardaRailParticlesDCH.particleEmitter.emit=false;
				guardaRailParticlesIZQ.particleEmitter.emit=false;
				guardaRailParticlesDCH2.particleEmitter.emit=false;
				guardaRailParticlesIZQ2.particleEmitter.emit=false;
			}
			
			controller.Move(moveDirection*Time.deltaTime);
			
			//Acciones necesarias al chocar//
			
			if(chocado)
			{//Al chocar el enfermo tiembla (valores insignificantes y controlados) en sus ejes z y x 
				Quaternion rotZ = transform.localRotation;
				rotZ.z=Mathf.PingPong(Time.time,0.01f);
				transform.localRotation=rotZ;
				Quaternion rotX = transform.localRotation;
				rotX.x=Mathf.PingPong(Time.time,0.1f);
				transform.localRotation=rotX;
			}
			else
			{//Si no se ha chocado el enfermo se resetea en sus ejes z y x y vuelve a su altura inicial
				Quaternion rotZ = transform.localRotation;
				rotZ.z=0;
				transform.localRotation=rotZ;
				Quaternion rotX = transform.localRotation;
				rotX.x=0;
				transform.localRotation=rotX;
				Vector3 posicion = transform.localPosition;
				posicion.y=YposicionInit;
				transform.localPosition=posicion;
			}
		}
		else//Si hemos llegado al hospital
		{
			if(TranslateA.speed<0.1f)
				{
					TranslateA.speed+=100*Time.deltaTime;//La velocidad de cierre de nivel debe ser mayor
					Velocimeter.frenandose=true;//Para que la velocidad no suba
				}
			Quaternion rotY = transform.localRotation;
			rotY.y=Mathf.PingPong(1,0.9f);
			transform.localRotation=rotY;
		}		
		
		Peaton=EncuentraPeatonCercano();
		
		if(Peaton && Vector3.Distance(transform.position,Peaton.transform.position)< distanciaPeatones)
			claxonGO.audio.volume =0.25f;
		else
			claxonGO.audio.volume =0;
	}
	
	//Al chocar el enfermo se para
	public IEnumerator Chocar ()
	{		
    	chocado=true;
     	yield return new WaitForSeconds(0.5f);
     	chocado=false;
	}
	public void ParaSonido ()
	{
		fin=true;
	}
	
	public GameObject EncuentraPeatonCercano()
	{
		//Encuentra el peatón más cercano y lo devuelve
		GameObject [] Peatons = null;
		Peatons  = GameObject.FindGameObjectsWithTag("peaton");
		GameObject PeatonCercano = null;
		float distance = Mathf.Infinity;
		for (int i = 0; i < Peatons.Length; i++)
		{
			Vector3 diff = Peatons[i].transform.position - transform.position;
			float curDistance = diff.sqrMagnitude;
			if (curDistance < distance)
			{
				PeatonCercano = Peatons[i];
				distance = curDistance;
			}
		}	
		return PeatonCercano;
	}
}
