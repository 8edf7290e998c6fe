/*
 * Drives a pursuing police car forward and writes its distance to the Player-tagged object into
 * the static distance field each frame. The car moves 2.5 times faster while it is farther than
 * distanceMAX or while TiempoBala is running. TiempoBala slows global time, shows the blur object
 * and plays sounds before restoring everything.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TranslatePolice : MonoBehaviour
{
	public float speed;
	GameObject Player;
	bool bulletTime = false;
	public float distanceMAX;
	public static float distance;
	public GameObject bulletSoundGO;
	public AudioClip bulletStartSound;
	public AudioClip bulletEndSound;
	public AudioClip dolorSound;
	public GameObject blurGO;

	public void Start ()
	{
	speed *=3;
	Player = GameObject.FindGameObjectWithTag("Player");
	blurGO.SetActive(false);

	}
	
	public void Update ()
	{		distance = Vector3.Distance (Player.transform.position, transform.position);

		// With speed 30 and the boost active, the rate is 75 + TranslateA.speed instead of 30 +
		// TranslateA.speed.
		if (distance > distanceMAX || bulletTime)
			transform.Translate (-Vector3.forward * Time.deltaTime * (-speed * 2.5f-TranslateA.speed));
		else
			transform.Translate (-Vector3.forward * Time.deltaTime * (-speed-TranslateA.speed));
	
	}


	public IEnumerator TiempoBala ()
	{
		// bulletTime makes overlapping calls do nothing. WaitForSeconds counts scaled time, so the
		// 0.1 + 0.9 s waits last about 3.3 real seconds at timeScale 0.3.
		if (!bulletTime) {
			bulletTime = true;
			Time.timeScale = 0.3f;
			bulletSoundGO.audio.PlayOneShot(bulletStartSound);
			blurGO.SetActive(true);
			yield return new WaitForSeconds(0.1F);
			bulletSoundGO.audio.PlayOneShot(dolorSound);
			yield return new WaitForSeconds(0.9F);
			Time.timeScale = 1;
			bulletSoundGO.audio.PlayOneShot(bulletEndSound);
			blurGO.SetActive(false);
			bulletTime = false;
			}
		
	}
}
