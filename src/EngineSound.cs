/*
 * Each frame sets the engine pitch from the static TranslateA.speed and turns the brake audio on
 * or off. After ParaSonido is called, pitch stops updating and the brake stays muted.
 */
using UnityEngine;

[System.Serializable]
public partial class EngineSound : MonoBehaviour
{
	public float minPitch;
	public float maxPitch;
	public float maxSpeed;
	private float pitchModifier;
	public GameObject FrenoSound;
	private bool para;

	public EngineSound ()
	{
		minPitch = 1.00f;
		maxPitch = 2.00f;
		maxSpeed = 20.00f;
	}

	public void ParaSonido(){
		para = true;
	}

	public void  Update ()
	{
		if (!para) {
			pitchModifier = maxPitch - minPitch;
			// Speed is negated, so with the defaults a speed of -10 gives 1 + 10/20 * 1 = 1.5.
			audio.pitch = minPitch + (-TranslateA.speed)/maxSpeed * pitchModifier;
			if(Input.GetMouseButton(0)){
				FrenoSound.audio.volume=0;
			}else if(TranslateA.speed<0){
				FrenoSound.audio.volume=1;
			}else{
				FrenoSound.audio.volume=0;
			}
		} else {
			FrenoSound.audio.volume=0;
		}
	}


}
