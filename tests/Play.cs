using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes as a player would, from a fresh start with no saved progress.
public abstract class Play
{
	protected const float F = 1 / 60f;
	protected readonly string prefs = Path.GetTempFileName();

	protected Play ()
	{
		Scenes.Register();
		Host.UsePrefs(prefs);
		Host.Seed(3);
		Host.quit = false;
		Host.language = SystemLanguage.English;
		Host.Hold(false);
		Host.SetAxis("Horizontal", 0);
		Host.sounds.Clear();
		TranslateA.speed = 0;
		RainManager.rainFog = false;
	}

	protected static void Start (int scene)
	{
		Host.Load(scene);
		Host.Step(F);
	}

	protected static GameObject Find (string name) { return GameObject.Find(name); }
	protected static T Get<T> (string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	protected static void Tap (string name)
	{
		Rect r = Get<GUITexture>(name).pixelInset;
		Host.Tap(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
		Host.Step(F);
	}
}
