/*
 * Builds every scene the game loads. Index 0 is the loading screen, 1 the menu, 2 to 7 the levels
 * "1" to "6" (all built by Level), and 8 the final screen. Each builder makes objects with the
 * small helpers below and fills the game scripts' public fields by hand. Host.Load runs a builder
 * with Awake held back and then wakes the root objects, so these fields are set before any script
 * wakes. Objects passed to Host.Prefab (the ragdoll, the car batches and the pedestrians) leave
 * the scene and stay reachable only through the fields that hold them.
 */
using UnityEngine;

// The host's part: the scenes that Unity's editor would hold, built in code with the game's own
// scripts. Art and sound are blank placeholders (named clips and textures). The road runs toward
// -z; "right" on the screen is -x.
public static class Scenes
{
	public static void Register ()
	{
		Host.Register(0, "loading", Loading);
		Host.Register(1, "menu", Menu);
		// Level n is scene n + 1: level 1 is index 2 and level 6 is index 7. The scene name is the
		// number as text, which loadedLevelName then reports.
		for (int n = 1; n <= 6; n++) Host.Register(n + 1, n.ToString(), Level);
		Host.Register(8, "final", Final);
	}

	/// <summary>
	/// Positions are local. Because setting a parent here keeps local values, a child at (0, 1, 0)
	/// sits one unit above its parent wherever the parent is.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Deactivated while the scene is built, so Host.Wake skips it. A later SetActive(true) runs
	/// its Awake.
	/// </summary>
	static GameObject Inactive (string name)
	{
		GameObject go = Obj(name);
		go.SetActive(false);
		return go;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static GameObject Sound (string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent: parent);
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Particles (string name, GameObject parent = null)
	{
		GameObject go = Obj(name, parent: parent);
		go.AddComponent<ParticleEmitter>();
		return go;
	}

	/// <summary>
	/// The inset starts at the origin, so Program's tap aims at the centre: a 128 × 64 button is
	/// tapped at (64, 32).
	/// </summary>
	static GUITexture Texture (string name, float width, float height)
	{
		var texture = Obj(name).AddComponent<GUITexture>();
		texture.pixelInset = new Rect(0, 0, width, height);
		return texture;
	}

	static GUIText Text (string name, string text, GameObject parent = null)
	{
		var guiText = Obj(name, parent: parent).AddComponent<GUIText>();
		guiText.text = text;
		return guiText;
	}

	/// <summary>
	/// The MainCamera tag lets Camera.main find it. It stands 10 up and 20 toward +z, behind a
	/// player at the origin, since the road runs toward -z.
	/// </summary>
	static Camera MainCamera ()
	{
		GameObject camera = Obj("Main Camera", 0, 10, 20, tag: "MainCamera");
		camera.AddComponent<AudioSource>();
		return camera.AddComponent<Camera>();
	}

	/// <summary>
	/// Exactly one of play and exit is set, so each screen button does one of the two.
	/// </summary>
	static void ScreenButton (string name, int posicion, bool play)
	{
		var button = Texture(name, 128, 64).gameObject.AddComponent<AspectRatioMenu>();
		button.posicion = posicion;
		button.borde = 10;
		button.play = play;
		button.exit = !play;
	}

	/// <summary>
	/// Host.Click sends OnMouseDown only to an object with a Collider. OnMouseEvents then sends
	/// OnButton upwards, through the panel, to the object holding MenuControl.
	/// </summary>
	static GameObject Button (string id, GameObject panel)
	{
		GameObject button = Obj(id, parent: panel);
		button.AddComponent<Collider>();
		button.AddComponent<OnMouseEvents>().id = id;
		return button;
	}

	static void Loading ()
	{
		Obj("LoadingControl").AddComponent<LoadingControl>().timeLoading = 3;
		Texture("loading", 256, 256).gameObject.AddComponent<GUITextureManager>();
	}

	static void Menu ()
	{
		Camera camera = MainCamera();
		GameObject control = Sound("MenuControl");
		var menu = control.AddComponent<MenuControl>();
		menu.cam = camera;
		menu.touchSound = Clip("touch");
		menu.noStarsSound = Clip("noStars");
		menu.Menu = Obj("Menu", parent: control);
		menu.Levels = Obj("Levels", parent: control);
		// Sized from Screen at build time, 1280 × 720 unless the host values were changed.
		menu.GUITextureLoading = Texture("loadingImage", Screen.width, Screen.height);
		Button("play", menu.Menu);
		// All six level buttons share one atlas. Its frame list starts with "locked", followed by
		// one frame per level.
		var atlas = new exAtlas { name = "levels", frames = new[] { "locked", "1", "2", "3", "4", "5", "6" } };
		for (int n = 1; n <= 6; n++) {
			GameObject button = Button("level" + n, menu.Levels);
			button.AddComponent<exSprite>();
			var sprite = button.AddComponent<SpriteLevelControl>();
			sprite.level = n;
			sprite.atlas = atlas;
		}
		var language = Text("language", "").gameObject.AddComponent<LanguajeControl>();
		language.SpainText = "Lleva al enfermo al hospital";
		language.EnglishText = "Drive the patient to the hospital";
		for (int k = 0; k < 2; k++) {
			// k = 0 gives a car at (-2, 0, 0) at speed 10; k = 1 gives one at (2, 0, -40) at speed
			// 15. Both are turned 180°.
			GameObject car = Obj("menuCar" + k, k * 4 - 2, 0, k * -40);
			car.transform.localRotation = Quaternion.Euler(0, 180, 0);
			car.AddComponent<TranslateCarMenu>().speed = 10 + k * 5;
		}
		ScreenButton("exit", 2, false);
	}

	static void Final ()
	{
		Obj("CreditsControl").AddComponent<CreditsControl>();
		MainCamera();
		ScreenButton("play", 0, true);
		ScreenButton("exit", 2, false);
	}

	static void Level ()
	{
		Camera camera = MainCamera();
		GameObject guiCamera = Obj("GUI Camera");
		Camera gui = guiCamera.AddComponent<Camera>();

		// El enfermo
		GameObject player = Obj("Enfermo", tag: "Player");
		// Triggers fire when the distance is below the sum of the radii, so against a car's 1.5
		// collider contact starts under 3 units.
		player.AddComponent<CharacterController>().radius = 1.5f;
		player.AddComponent<AudioSource>();
		var control = player.AddComponent<Player>();
		control.IzqXPos = Obj("IzqXPos", -7).transform;
		control.DchXPos = Obj("DchXPos", 7).transform;
		control.ArribaPos = Obj("ArribaPos", 0, 0, -5).transform;
		control.AbajoPos = Obj("AbajoPos", 0, 0, 5).transform;
		control.guardaRailSoundGO = Sound("guardaRail", player);
		control.guardaRailParticlesIZQ = Particles("chispasIzq", player);
		control.guardaRailParticlesDCH = Particles("chispasDch", player);
		control.guardaRailParticlesIZQ2 = Particles("chispasIzq2", player);
		control.guardaRailParticlesDCH2 = Particles("chispasDch2", player);
		control.claxonGO = Sound("claxon", player);
		var collision = player.AddComponent<OnCollision>();
		collision.crash1 = Clip("crash1");
		collision.crash2 = Clip("crash2");
		collision.heySound = Clip("hey");
		collision.crazySound = Clip("crazy");
		collision.dolor1 = Clip("dolor1");
		collision.dolor2 = Clip("dolor2");
		collision.dolor3 = Clip("dolor3");
		collision.watchOutSound = Clip("watchOut");
		collision.crashSoundGO = Sound("crashSound", player);
		collision.crashSound2GO = Sound("crashSound2", player);
		collision.crashSound3GO = Sound("crashSound3", player);
		GameObject engine = Sound("motor", player);
		engine.AddComponent<EngineSound>().FrenoSound = Sound("freno", engine);
		GameObject siren = Sound("sirena", player);
		siren.AddComponent<SirenaSound>().Luces = Obj("luces", 0, 1, 0, siren);
		// k % 2 * 2 - 1 gives x = -1, 1, -1, 1 and k / 2 * 3 - 1.5 gives z = -1.5, -1.5, 1.5, 1.5,
		// one wheel per corner.
		for (int k = 0; k < 4; k++) Obj("rueda" + k, k % 2 * 2 - 1, 0, k / 2 * 3 - 1.5f, player).AddComponent<Rotate>();
		GameObject wheel = Obj("volante", 0, 1, 0, player);
		var steering = wheel.AddComponent<Animation>();
		// The clips must be added by name, because the Animation here throws KeyNotFoundException
		// when asked to cross-fade to an unknown clip.
		foreach (string clip in new[] { "left", "right", "center" }) steering.AddClip(new AnimationClip { name = clip }, clip);
		wheel.AddComponent<Volante>();

		// La carretera, con el hospital al final
		GameObject road = Obj("Carretera");
		road.AddComponent<TranslateA>().forwardOrRight = true;
		// Made a child of the road, so it moves with whatever moves the road, 1500 units down it.
		GameObject hospital = Obj("Hospital", 0, 0, -1500, road);

		// Trafico y peatones
		var traffic = Obj("TrafficManager").AddComponent<TrafficManager>();
		traffic.time = 3;
		traffic.peatonTimeMIN = 4;
		traffic.peatonTimeMAX = 7;
		// tanda1 puts an unturned car at x 3.5, z -60 and a turned one at x -3.5, z 0. tanda2 puts
		// an unturned car at x 3.5, z 0 and a turned one at x -6.5, z -30. Both batches sit 300
		// ahead.
		traffic.Tandas = new[] { Batch("tanda1", -3.5f, 0, false, 3.5f, -60, true), Batch("tanda2", 3.5f, 0, true, -6.5f, -30, false) };
		GameObject ragdoll = Obj("ragdoll");
		ragdoll.AddComponent<TranslateRagdoll>();
		// The ragdoll leaves the scene before the pedestrians that hold it are built, so it runs
		// no scripts and cannot be found by name.
		Host.Prefab(ragdoll);
		traffic.Peatones = new[] { Pedestrian("peaton", true, 6, ragdoll), Pedestrian("peatona", false, -6, ragdoll) };

		// La policia, detras del enfermo
		GameObject police = Obj("Policia", -3.5f, 0, 60);
		police.transform.localRotation = Quaternion.Euler(0, 180, 0);
		var chase = police.AddComponent<TranslatePolice>();
		chase.speed = 14;
		chase.distanceMAX = 60;
		chase.bulletSoundGO = Sound("bala", police);
		chase.bulletStartSound = Clip("bulletStart");
		chase.bulletEndSound = Clip("bulletEnd");
		chase.dolorSound = Clip("dolorBala");
		chase.blurGO = Inactive("blur");
		Obj("focos", 0, 1, 0, police).AddComponent<RotatePoliceLight>();
		Obj("radar", 0, 1.5f, 0, police).AddComponent<Rotate>().wheel = false;

		// Interfaz: tiempo, vida, barra de progreso
		GameObject timer = Obj("Timer");
		timer.AddComponent<GUIText>();
		timer.AddComponent<Timer>();
		GameObject life = Sound("VidaEnfermo");
		var vida = life.AddComponent<VidaEnfermo>();
		vida.palpitacion = Clip("palpitacion");
		vida.corazon = Obj("corazon");
		vida.tamanioCorazonMAX = 1.2f;
		vida.tamanioCorazonMIN = 1;
		vida.GameOverGO = Inactive("GameOver");
		vida.GuiCamera = gui;
		vida.Camara = camera;
		vida.pitidos = Clip("pitidos");
		vida.noGasSound = Clip("noGas");
		vida.TimerGO = timer;
		GameObject bar = Sound("Barra");
		var nitro = bar.AddComponent<NitroManager>();
		nitro.collectBidonSound = Clip("bidon");
		nitro.noGasSound = Clip("noGas");
		nitro.Player = player;
		nitro.Hospital = hospital;
		nitro.TimerGO = timer;
		// Hidden until activated, which runs its Awake then.
		nitro.NextLevelGO = Inactive("NextLevel");
		nitro.VidaEnfermoGO = life;
		nitro.Camara = camera;
		nitro.GUICamara = guiCamera;
		// The tip sits one unit along the bar's x. "marcador" is a root object that only reads the
		// tip's transform.
		GameObject tip = Obj("PuntaBarra", 1, 0, 0, bar);
		Obj("marcador").AddComponent<FollowBar>().PuntaBarra = tip.transform;

		GameObject countdown = Obj("CuentaAtras");
		var cuenta = countdown.AddComponent<CuentaAtras>();
		cuenta.tres = Text("tres", "3", countdown);
		cuenta.dos = Text("dos", "2", countdown);
		cuenta.uno = Text("uno", "1", countdown);
		cuenta.GO = Text("GO", "GO!", countdown);
		cuenta.Tutorial = Text("Tutorial", "Tutorial").gameObject;
		cuenta.tiempo = 1;

		// The base density, raised toward fogMAX (0.05) by the rain.
		RenderSettings.fogDensity = 0.01f;
		GameObject rainGO = Sound("Lluvia");
		var rain = rainGO.AddComponent<RainManager>();
		rain.rainMIN = 5;
		rain.rainMAX = 10;
		rain.nextRainMIN = 5;
		rain.nextRainMAX = 15;
		rain.thunderTime = 0.3f;
		rain.volumenRainSound = 0.8f;
		rain.thunderSound = Clip("trueno");
		rain.fogMAX = 0.05f;
		rain.timeChangeFog = 0.5f;
		rain.thunderLight = Obj("rayo");
		rain.thunderLight.AddComponent<Light>();
		rain.FX_Rain = Particles("FX_Rain");
		rain.FX_Rain.AddComponent<AudioSource>();
		rain.FX_Split = Particles("FX_Split");

		GameObject dial = Obj("Velocimetro");
		dial.transform.localRotation = Quaternion.Euler(0, 90, 0);
		Obj("aguja", parent: dial).AddComponent<Velocimeter>();

		Texture("hudVida", 128, 32).gameObject.AddComponent<AspectRatio>().posicion = 0;
		Texture("hudBarra", 256, 32).gameObject.AddComponent<AspectRatio>().posicion = 6;
		GameObject background = Obj("fondo");
		background.AddComponent<Renderer>();
		background.AddComponent<ShiftTexture>().direction = ScrollDirection.DownToUp;
		GameObject sky = Obj("cielo");
		sky.AddComponent<Renderer>();
		sky.AddComponent<UVScroll>();
		GameObject pickup = Obj("bidon", 0, 0, -200);
		pickup.transform.localRotation = Quaternion.Euler(90, 0, 0);
		pickup.AddComponent<TranslateNitro>();
		Obj("humo").AddComponent<Destroy>();
	}

	// A batch of two cars ahead: (x, z, inverso) each. A car heading the player's way is turned.
	static GameObject Batch (string name, float x1, float z1, bool inverso1, float x2, float z2, bool inverso2)
	{
		// Each batch root sits 300 units ahead. The car z values below are relative to it.
		GameObject batch = Obj(name, 0, 0, -300);
		batch.AddComponent<ChildCount>();
		Car(batch, x1, z1, inverso1);
		Car(batch, x2, z2, inverso2);
		// Prefab recurses into children, so the cars, lights, wheels and destroy markers leave the
		// scene too.
		Host.Prefab(batch);
		return batch;
	}

	static void Car (GameObject batch, float x, float z, bool inverso)
	{
		GameObject car = Obj("coche", x, 0, z, batch, "car");
		// A car with inverso false is turned 180°; one with inverso true keeps the default facing.
		if (!inverso) car.transform.localRotation = Quaternion.Euler(0, 180, 0);
		car.AddComponent<Collider>().radius = 1.5f;
		var move = car.AddComponent<TranslateCar>();
		move.speed = 10;
		move.inverso = inverso;
		move.luz1 = Obj("luz1", -0.7f, 0, 2, car);
		move.luz1.AddComponent<Light>();
		move.luz2 = Obj("luz2", 0.7f, 0, 2, car);
		move.luz2.AddComponent<Light>();
		GameObject wheel = Obj("rueda", 1, 0, 1.5f, car);
		wheel.AddComponent<Rotate>();
		// A small trigger of radius 0.5, tagged "destroy", rides on the wheel and hits only what
		// comes within its radius plus the other's.
		Obj("destroy", parent: wheel, tag: "destroy").AddComponent<Collider>().radius = 0.5f;
	}

	// A pedestrian ahead, turned to cross the road from x.
	static GameObject Pedestrian (string name, bool chico, float x, GameObject ragdoll)
	{
		GameObject peaton = Obj(name, x, 0, -300, tag: "peaton");
		// A chico pedestrian faces -90° and one that is not faces 90°. Level places the first at x
		// 6 and the second at x -6, so each faces across the road.
		peaton.transform.localRotation = Quaternion.Euler(0, chico ? -90 : 90, 0);
		peaton.AddComponent<Collider>();
		peaton.AddComponent<AudioSource>();
		var animation = peaton.AddComponent<Animation>();
		// Both the male and female walk and run clips are added, so either pedestrian can play any
		// of them.
		foreach (string clip in new[] { "Char_Walk", "Char_Walk_Female", "Char_Run", "Char_Run_Female" })
			animation.AddClip(new AnimationClip { name = clip }, clip);
		var walk = peaton.AddComponent<TranslatePeaton>();
		walk.inverso = chico;
		walk.chico = chico;
		walk.speed = 2;
		walk.ragdoll = ragdoll;
		walk.grito = Clip("grito");
		Host.Prefab(peaton);
		return peaton;
	}
}
