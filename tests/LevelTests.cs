/*
 * Plays level scenes as a player would: each test loads a scene through Play's Start, advances
 * time with Host.Run or single frames with Host.Step, gives holds, axes and touches, and asserts
 * on objects found by name or tag. Play's constructor resets prefs, the random seed, input, the
 * sound list and static speed before each test, so timings repeat between runs.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// A running level (scene 2 is level "1").
public class LevelTests : Play
{
	/// <summary>
	/// Read anew each time, so after a scene reload it finds the new patient rather than a
	/// destroyed one.
	/// </summary>
	static Transform Patient { get { return GameObject.FindWithTag("Player").transform; } }
	static float Life { get { return Find("VidaEnfermo").transform.localScale.x; } }

	[Fact]
	public void CountdownShowsThreeTwoOneGoAndTheTutorialAfterInLevelOne ()
	{
		Start(2);
		var cuenta = Get<CuentaAtras>("CuentaAtras");
		Assert.True(cuenta.tres.enabled && !cuenta.dos.enabled && !cuenta.Tutorial.activeSelf);
		Host.Run(1.05f);
		Assert.True(cuenta.dos.enabled && !cuenta.tres.enabled);
		// At 4.15 s the counts are over: the countdown object has gone and the tutorial is shown.
		Host.Run(3.1f);
		Assert.True(cuenta.Tutorial.activeSelf);
		Assert.Null(Find("CuentaAtras"));
		Start(3);
		Assert.NotNull(Find("Tutorial"));
	}

	[Fact]
	public void SpeedGrowsWhileNothingIsHeldAndHoldingBrakesByAtMostFifty ()
	{
		Start(2);
		// From zero, speed reaches about -50 in five seconds, 10 a second; the motor pitch is
		// expected to be 1 plus 50/20, that is 3.5.
		Host.Run(5);
		Assert.InRange(TranslateA.speed, -51, -49);
		Assert.InRange(Find("Velocimetro").transform.localEulerAngles.y, 45, 55);
		Assert.Equal(1 + 50 / 20f, Get<AudioSource>("motor").pitch, 1);
		Host.Run(5.5f);
		Assert.InRange(TranslateA.speed, -101.5f, -100);
		Assert.Equal(1, Get<AudioSource>("freno").volume);
		Host.Hold(true);
		Host.Run(4);
		// Holding 4 s takes about 20 off, 5 a second; 6.5 s more at that rate would reach about
		// -48, yet speed stays near -50, fifty below where braking began.
		Assert.InRange(TranslateA.speed, -82, -80);
		Assert.Equal(0, Get<AudioSource>("freno").volume);
		Host.Run(6.5f);
		Assert.InRange(TranslateA.speed, -52, -50);
	}

	[Fact]
	public void SteeringMovesThePatientWithinTheRoadAndTurnsTheWheel ()
	{
		Start(2);
		Host.Run(8);
		Host.SetAxis("Horizontal", 1);
		Host.Step(F);
		Assert.True(Patient.position.x < 0);
		Assert.True(Get<Animation>("volante").IsPlaying("right"));
		float speed = TranslateA.speed;
		Host.Run(1);
		// After a second of full steering x is exactly -7, the edge; rubbing there plays the rail
		// sound, lights the right sparks and makes speed less negative, so the car slows.
		Assert.Equal(-7, Patient.position.x);
		Assert.Equal(1, Get<AudioSource>("guardaRail").volume);
		Assert.True(Find("chispasDch").particleEmitter.emit);
		Assert.True(TranslateA.speed > speed);
		Host.SetAxis("Horizontal", 0);
		Host.Step(F);
		Assert.True(Get<Animation>("volante").IsPlaying("center"));
		// With ControlMovil set, a touch drag of +10 in x moves the patient back off the edge.
		Patient.gameObject.GetComponent<Player>().ControlMovil = true;
		Host.MoveTouch(new Vector2(10, 0));
		Host.Run(0.1f);
		Assert.True(Patient.position.x > -7);
		Assert.Equal(0, Get<AudioSource>("guardaRail").volume);
	}

	[Fact]
	public void TrafficIsSpawnedAgainAndAgainAndRemovedBehindThePatient ()
	{
		Start(2);
		Host.Run(1);
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("car"));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("peaton"));
		Host.Run(15);
		var cars = GameObject.FindGameObjectsWithTag("car");
		Assert.NotEmpty(cars);
		// After 16 s no car lies more than 22 units past the patient in +z.
		foreach (GameObject car in cars) Assert.True(car.transform.position.z <= Patient.position.z + 22);
		foreach (ChildCount batch in UnityEngine.Object.FindObjectsOfType(typeof(ChildCount))) Assert.True(batch.transform.childCount > 0);
		Assert.InRange(UnityEngine.Object.FindObjectsOfType(typeof(ChildCount)).Length, 1, 4);
		Assert.Null(Find("humo"));
	}

	[Fact]
	public void PedestriansRunAndScreamAndFlyUpWhenHit ()
	{
		Start(2);
		GameObject peaton = null;
		// Steps at most 1200 frames, 20 s, until a pedestrian is within 35 units.
		for (int i = 0; i < 1200 && !peaton; i++) {
			Host.Step(F);
			foreach (GameObject p in GameObject.FindGameObjectsWithTag("peaton"))
				if (Vector3.Distance(p.transform.position, Patient.position) < 35) peaton = p;
		}
		Host.Step(F);
		Assert.Contains("grito", Host.sounds);
		Assert.Equal(0.25f, Get<AudioSource>("claxon").volume);
		var walk = peaton.GetComponent<TranslatePeaton>();
		Assert.True(peaton.GetComponent<Animation>().IsPlaying(walk.chico ? "Char_Run" : "Char_Run_Female"));
		Patient.position = peaton.transform.position;
		Host.Step(F);
		// A destroyed object converts to false, so this checks that touching the patient removed
		// the pedestrian; the ragdoll clone left behind goes after 5.1 s.
		Assert.False(peaton);
		GameObject ragdoll = Find("ragdoll(Clone)");
		Assert.NotNull(ragdoll);
		Host.Run(5.1f);
		Assert.False(ragdoll);
		GameObject other = (GameObject)UnityEngine.Object.Instantiate(Get<TrafficManager>("TrafficManager").Peatones[0]);
		GameObject car = GameObject.FindWithTag("car");
		car.transform.position = other.transform.position;
		Host.Step(F);
		Assert.False(other);
		Assert.NotNull(Find("ragdoll(Clone)"));
	}

	[Fact]
	public void CrashSoundsShakesTheCarAndPatientDropsLifeAndSpeedAndRemovesTheWheel ()
	{
		Start(2);
		Host.Run(6);
		GameObject trigger = GameObject.FindWithTag("destroy");
		GameObject wheel = trigger.transform.parent.gameObject, car = wheel.transform.parent.gameObject;
		var lights = car.GetComponent<TranslateCar>();
		float life = Life;
		Host.sounds.Clear();
		// Shifts the car by patient minus trigger so the grandchild trigger lands on the patient:
		// a trigger at z 40 with the patient at z 0 moves the car -40 in z.
		car.transform.position = car.transform.position + (Patient.position - trigger.transform.position);
		Host.Step(F);
		// That one frame plays exactly three sounds, crash first and pain third, and takes 0.074
		// to 0.077 off life.
		Assert.Equal(3, Host.sounds.Count);
		Assert.StartsWith("crash", Host.sounds[0]);
		Assert.StartsWith("dolor", Host.sounds[2]);
		Assert.InRange(life - Life, 0.074f, 0.077f);
		Assert.InRange(TranslateA.speed, -0.5f, 0);
		Assert.True(lights.luz1.light.enabled && lights.luz2.light.enabled);
		Assert.NotEqual(0, Patient.localRotation.x);
		Host.Step(F);
		Assert.False(wheel);
		Host.Run(0.55f);
		Assert.False(lights.luz1.light.enabled);
		Assert.Equal(0, Patient.localRotation.x);
	}

	[Fact]
	public void LifeDrainsAtTheTeamsRateAndGameOverReturnsToTheMenu ()
	{
		PlayerPrefs.SetInt("equipo", 1);
		Start(2);
		Host.Hold(true);
		Host.Run(10, 0.1f);
		Assert.InRange(Life, 0.905f, 0.915f);
		int early = Host.sounds.FindAll(s => s == "palpitacion").Count;
		Host.Run(85, 0.1f);
		Host.sounds.Clear();
		Host.Run(10, 0.1f);
		// Near game over, heartbeats come more than three times as often as in the first ten
		// seconds.
		Assert.True(Host.sounds.FindAll(s => s == "palpitacion").Count > 3 * early);
		var vida = Get<VidaEnfermo>("VidaEnfermo");
		Host.Run(7, 0.1f);
		Assert.True(vida.GameOverGO.activeSelf);
		Assert.False(vida.GuiCamera.enabled);
		Assert.Contains("pitidos", Host.sounds);
		// Game over slows time to a tenth and stops the heartbeats; 6.5 s later the menu loads
		// with the team reset to 0.
		Assert.Equal(0.1f, Time.timeScale);
		Host.sounds.Clear();
		Host.Run(1, 0.1f);
		Assert.DoesNotContain("palpitacion", Host.sounds);
		Host.Run(6.5f, 0.1f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("equipo"));
	}

	[Fact]
	public void ReachingTheHospitalSavesTheScoreAndLoadsTheNextLevel ()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		PlayerPrefs.SetInt("level", 1);
		Start(2);
		Host.Run(10);
		Assert.Equal(Find("marcador").transform.position.x, Find("PuntaBarra").transform.position.x);
		Assert.InRange(Find("Barra").transform.localScale.x, 0.6f, 0.7f);
		Host.Run(12);
		Host.Run(3, 0.3f);
		var timer = Get<GUIText>("Timer");
		// By 25 s the timer shows 00:2x min and time runs at 0.1.
		Assert.True(Get<NitroManager>("Barra") == null && timer.enabled && Time.timeScale == 0.1f);
		Assert.Matches(new Regex("^00:2[0-9] min$"), timer.text);
		Assert.Single(Host.sounds.FindAll(s => s == "noGas"));
		Host.Run(6);
		Assert.Equal("2", Application.loadedLevelName);
		// Finishing level 1 unlocks level 2 and saves 200 points; scene 7 leads to final and saves
		// level 6.
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(200, PlayerPrefs.GetInt("puntos"));
		Start(7);
		Host.Run(31);
		Assert.Equal("final", Application.loadedLevelName);
		Assert.Equal(6, PlayerPrefs.GetInt("level"));
		Assert.Contains("ad: interstitial", log.ToString());
		Assert.Contains("ad: video", log.ToString());
	}

	[Fact]
	public void PoliceKeepsPaceTurnsItsLightsAndSlowsTimeForASecond ()
	{
		Start(2);
		Host.Run(15);
		Assert.InRange(TranslatePolice.distance, 20, 90);
		Assert.NotEqual(Quaternion.identity, Find("focos").transform.localRotation);
		Assert.NotEqual(Quaternion.identity, Find("radar").transform.localRotation);
		var police = Get<TranslatePolice>("Policia");
		Find("Policia").SendMessage("TiempoBala");
		Host.Step(F);
		// TiempoBala slows time to 0.3 and shows the blur until 3.4 s later, with the bullet and
		// pain sounds in that order.
		Assert.Equal(0.3f, Time.timeScale);
		Assert.True(police.blurGO.activeSelf);
		Host.Run(3.4f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(police.blurGO.activeSelf);
		Assert.Equal(new[] { "bulletStart", "dolorBala", "bulletEnd" }, Host.sounds.FindAll(s => s.StartsWith("bullet") || s == "dolorBala"));
	}

	[Fact]
	public void SirenSoundsForTenSecondsThenOnlyNearCarsAndStopsAtTheEnd ()
	{
		PlayerPrefs.SetInt("level", 1);
		Start(1);
		Host.Run(6);
		Host.Click(Find("play"));
		Host.Click(Find("level1"));
		// The menu loads a level two seconds after the click, so the first check falls about five
		// seconds into the level and the second, six seconds on, past ten.
		Host.Run(7.1f);
		var siren = Get<SirenaSound>("sirena");
		foreach (GameObject car in GameObject.FindGameObjectsWithTag("car")) car.transform.position = new Vector3(0, 0, -1000);
		Host.Step(F);
		Assert.True(siren.audio.volume == 1 && siren.Luces.activeSelf);
		Host.Run(6);
		foreach (GameObject car in GameObject.FindGameObjectsWithTag("car")) car.transform.position = new Vector3(0, 0, -1000);
		Host.Step(F);
		Assert.True(siren.audio.volume == 0 && !siren.Luces.activeSelf);
		GameObject.FindWithTag("car").transform.position = new Vector3(0, 0, -50);
		Host.Step(F);
		Assert.True(siren.audio.volume == 1 && siren.Luces.activeSelf);
		Patient.gameObject.BroadcastMessage("ParaSonido");
		Host.Step(F);
		Assert.Equal(0, siren.audio.volume);
	}

	[Fact]
	public void RainComesWithThunderThickensTheFogAndStops ()
	{
		Start(2);
		Host.Hold(true);
		var rain = Get<RainManager>("Lluvia");
		// Steps at most 1000 frames until thunder is heard.
		for (int i = 0; i < 1000 && !Host.sounds.Contains("trueno"); i++) Host.Step(F);
		Assert.True(rain.thunderLight.light.enabled);
		Host.Run(0.35f);
		Assert.False(rain.thunderLight.light.enabled);
		Assert.True(rain.FX_Rain.particleEmitter.emit && rain.FX_Split.particleEmitter.emit);
		Assert.Equal(0.8f, rain.FX_Rain.audio.volume);
		Host.Run(4);
		Assert.True(RenderSettings.fogDensity > 0.03f);
		Host.Run(7);
		Assert.False(rain.FX_Rain.particleEmitter.emit);
		Assert.InRange(RenderSettings.fogDensity, 0.011f, 0.02f);
	}

	[Fact]
	public void PickUpsMoveWithTheRoadAndGoOncePast ()
	{
		Start(2);
		Transform bidon = Find("bidon").transform;
		Host.Run(3);
		Assert.InRange(bidon.position.z, -160, -150);
		Host.Run(4);
		Assert.Null(Find("bidon"));
	}

	[Fact]
	public void TexturesScrollAndWheelsTurn ()
	{
		Start(2);
		Host.Run(2);
		// Two seconds leave the road texture's offset near -2 while the sky's grows positive.
		Assert.InRange(Get<Renderer>("fondo").material.mainTextureOffset.y, -2.1f, -1.9f);
		Assert.True(Get<Renderer>("cielo").material.mainTextureOffset.y > 0);
		Assert.NotEqual(Quaternion.identity, Find("rueda0").transform.localRotation);
	}
}
