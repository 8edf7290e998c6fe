/*
 * Each frame shows sprite index level from the atlas when the saved "level" is at least this
 * level, otherwise sprite 0.
 */
using UnityEngine;

[System.Serializable]
public partial class SpriteLevelControl : MonoBehaviour
{
	private exSprite sprite;
	private int levelLast;
	public int level;
	public exAtlas atlas;

	public void Start () {
		sprite = GetComponent (typeof(exSprite)) as exSprite;
		levelLast = PlayerPrefs.GetInt ("level");
	}
	
	public void Update () {
		if (levelLast>level || levelLast==level)
			sprite.SetSprite (atlas, level, false);
		else
			sprite.SetSprite (atlas, 0, false);
	}
}
