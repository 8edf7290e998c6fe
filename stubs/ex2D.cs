// Stand-in for the ex2D sprite plug-in: an atlas of named frames and a sprite that shows one of
// them. Nothing is drawn; the sprite tells which frame it shows.
using UnityEngine;

public class exAtlas : Object
{
	public string[] frames;
}

public class exSprite : Component
{
	public exAtlas atlas { get; private set; }
	public int index { get; private set; }

	public void SetSprite (exAtlas newAtlas, int newIndex, bool keepSize)
	{
		if (newIndex < 0 || newIndex >= newAtlas.frames.Length) throw new System.IndexOutOfRangeException("no frame " + newIndex);
		atlas = newAtlas;
		index = newIndex;
	}
}
