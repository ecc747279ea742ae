/*
 * xUnit tests that build a fresh race with Race, step the engine in 0.02 s frames and check the
 * game's scripts by what they leave in transforms, PlayerPrefs, labels and console output. The
 * constructor resets the static state that outlives a test: the scene through LoadLevel, language,
 * input, the sound setting and the chosen bike. Money and best_dists carry over, so tests measure
 * how they change. Parallel runs are off because all of this is static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene and runs it by frames.
public class GameTests
{
	private Race race;

	private GameObject bike;

	private ButtonsControl buttons => race.buttons;

	private NGameMenu.NGameMenuState state => race.menu.State;

	public GameTests()
	{
		Application.LoadLevel(0);
		Application.systemLanguage = SystemLanguage.English;
		Input.acceleration = new Vector3();
		Input.touches = new Touch[0];
		Input.axes.Clear();
		Input.mouseButtons[0] = false;
		PlayerPrefs.SetInt("SoundEnabled", 1);
		PlayerPrefs.SetInt("ChosenMoto", 0);
	}

	/// <summary>
	/// One frame wakes the scripts; after it the tests read the saved bike back as follow.Target.
	/// </summary>
	private Transform StartRace(bool village = false)
	{
		race = new Race(village);
		Engine.Step(0.02f);
		bike = race.follow.Target.gameObject;
		return bike.transform;
	}

	/// <summary>
	/// Steps round(seconds / 0.02) frames: 1.9 gives 95, 0.02 gives one, and anything under 0.01
	/// gives none.
	/// </summary>
	private static void Run(float seconds)
	{
		for (int frame = (int)Math.Round(seconds / 0.02f); frame > 0; frame--)
		{
			Engine.Step(0.02f);
		}
	}

	// Prefabs 0 to 4 are the pickups m_50 to m_5000, 5 is the car.
	private GameObject Spawn(int prefab, Vector3 position)
	{
		GameObject original = race.spawner.GetComponent<SpawnMoneys>().moneyPrefabs.Append(race.spawner.GetComponent<SpawnEnemys>().carPrefabs[0]).ElementAt(prefab);
		// The clone is a new GameObject, so unlike the prefab it joins the scene and is stepped.
		return UnityEngine.Object.Instantiate(original, position, original.transform.rotation);
	}

	private static string Texts(MonoBehaviour script)
	{
		// Labels fills the missing labels, then one frame lets the script write them; texts are
		// joined in the order reflection lists the fields.
		Race.Labels(script);
		Engine.Step(0.02f);
		return string.Join("|", script.GetType().GetFields().Select(field => field.GetValue(script)).OfType<UILabel>().Select(label => label.text));
	}

	[Fact]
	public void GasSpeedsTheBikeUpAlongXAndTheBrakeStopsIt()
	{
		Transform moto = StartRace();
		MotorControl motor = bike.GetComponent<MotorControl>();
		buttons.PressGas();
		Run(2f);
		// Gas adds 10 × 0.02 = 0.2 a frame, so 100 frames give 20, and x grows by 0.02 × (0.2 +
		// 0.4 + … + 20) = 20.2.
		Assert.Equal(20f, motor.speed, 1);
		Assert.InRange(moto.position.x, 19f, 21f);
		// The brake takes 0.6 a frame and stops 20 in about 34 frames, so after one second the
		// bike is still and stays put.
		buttons.PressBrake();
		Run(1f);
		float x = moto.position.x;
		Run(1f);
		Assert.Equal(0f, motor.speed);
		Assert.Equal(x, moto.position.x);
	}

	[Fact]
	public void SpeedometerNeedleTurnsTwoDegreesPerUnitOfSpeed()
	{
		StartRace();
		buttons.PressGas();
		Run(1.5f);
		// 75 frames of gas give speed 15; 340 is the needle's z angle as read back within 0..360.
		Assert.Equal(340f, GameObject.FindGameObjectWithTag("speedArrow").transform.eulerAngles.z, 1);
	}

	[Theory]
	[InlineData(false, -8f, 9f)]
	[InlineData(true, -4.5f, 4.5f)]
	public void TiltSteersWithinTheLanesAndTheYawReturnsTo90(bool village, float right, float left)
	{
		Transform moto = StartRace(village);
		// A tilt of -0.09 must leave the lane unchanged; -0.5 steers toward +z and 0.5 toward -z,
		// each stopping at the lane edge.
		Input.acceleration = new Vector3(-0.09f, 0f, 0f);
		Run(0.5f);
		Assert.Equal(0f, moto.position.z);
		Input.acceleration = new Vector3(-0.5f, 0f, 0f);
		Run(4f);
		Assert.InRange(moto.position.z, left, left + 0.1f);
		Input.acceleration = new Vector3(0.5f, 0f, 0f);
		Run(6f);
		Assert.InRange(moto.position.z, right - 0.1f, right);
		// A yaw pushed to 120 must be back at 90 after one frame.
		moto.eulerAngles = new Vector3(0f, 120f, 0f);
		Run(0.02f);
		Assert.Equal(90f, moto.eulerAngles.y, 3);
	}

	[Fact]
	public void HeadlightClickStartsTheCooldownIgnoresClicksDuringItAndFlashesTheLamp()
	{
		Light lamp = StartRace().FindChild("FrontFara").GetComponent<Light>();
		buttons.Button_Fara_Click();
		string flash = "";
		// Samples fall 0.3, 0.8, 1.3 and 1.8 s after the first click, with the lamp on, off, on,
		// off; the clicks between them land in the cooldown and must not restart it.
		for (int sample = 0; sample < 4; sample++)
		{
			Run(sample == 0 ? 0.3f : 0.5f);
			flash += lamp.enabled ? "1" : "0";
			buttons.Button_Fara_Click();
		}
		Assert.Equal("1010", flash);
		// At 1.8 s the sprite reads 0.6; a click at 3.1 s is taken and resets it to 0.
		Assert.Equal(0.6f, buttons.sprite_Fara.fillAmount, 3);
		Run(1.3f);
		buttons.Button_Fara_Click();
		Assert.Equal(0f, buttons.sprite_Fara.fillAmount);
	}

	[Fact]
	public void RaceStartHandsTheSavedBikeToSpawnersCameraAndSky()
	{
		// With bike 1 saved, bikes[1] must be what the spawners get, and bikes[0] must stay off.
		PlayerPrefs.SetInt("ChosenMoto", 1);
		Transform moto = StartRace();
		Assert.Same(race.bikes[1], bike);
		Assert.False(race.bikes[0].activeSelf);
		Assert.Same(bike, race.spawner.GetComponent<SpawnMoneys>().Player);
		Assert.Same(bike, race.spawner.GetComponent<SpawnEnemys>().Player);
		Transform camera = race.follow.transform;
		buttons.PressGas();
		Run(3f);
		Assert.Equal(moto.position.x, race.sky.transform.position.x);
		// The camera starts 10 behind and lags further while the bike speeds up, so the gap stays
		// between 10 and 20.
		Assert.InRange(moto.position.x - camera.position.x, 10f, 20f);
		foreach (string view in new[] { "View2", "View3" })
		{
			// Each click moves to the next view, so the two passes land on View2 and then View3.
			race.follow.Button_View_Click();
			Run(0.02f);
			Assert.Equal(moto.FindChild(view).position, camera.position);
			Assert.Equal(moto.FindChild(view).eulerAngles, camera.eulerAngles);
		}
	}

	[Fact]
	public void OrbitCameraTurnsOnDragsAndZoomsWithinItsLimits()
	{
		Transform camera = new GameObject("Camera").transform;
		camera.gameObject.AddComponent<Camera>();
		MouseOrbit orbit = camera.gameObject.AddComponent<MouseOrbit>();
		orbit.target = camera;
		string seen = "";
		Touch drag = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10f, -1000f) };
		Touch pinch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-3f, 4f) };
		// Each hand is one frame's touches; seen records yaw, pitch and distance after each. The
		// expected readings hold pitch at 80 from the second drag on, with distance 14 on each
		// two-finger frame and 4 on each empty one.
		foreach (Touch[] hand in new[] { new[] { drag }, new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0f, -200f) } }, new[] { pinch, new Touch { position = new Vector2(100f, 0f) } }, new Touch[0], new[] { pinch, new Touch { position = new Vector2(50f, 0f) } }, new Touch[0] })
		{
			Input.touches = hand;
			Run(0.02f);
			seen += camera.eulerAngles.y + " " + camera.eulerAngles.x + " " + orbit.distance + "|";
		}
		// The mouse input is stepped once with WorkOnPC off and once with it on; only the final
		// reading, 12 80 2, is checked.
		Input.axes["Mouse ScrollWheel"] = -0.9f;
		Input.axes["Mouse X"] = 5f;
		Input.mouseButtons[0] = true;
		Run(0.02f);
		orbit.WorkOnPC = true;
		Run(0.02f);
		Assert.Equal("8 40 4|8 80 4|8 80 14|8 80 4|8 80 14|8 80 4|12 80 2", seen + camera.eulerAngles.y + " " + camera.eulerAngles.x + " " + orbit.distance);
	}

	[Fact]
	public void SpawnersPutPickupsAndCarsAheadWithinTheLanesOnlyWhileTheRaceIsOn()
	{
		StartRace();
		Func<GameObject, bool> spawn = o => o.tag == "money" || o.tag == "enemy";
		HashSet<GameObject> spawned = new HashSet<GameObject>();
		// 300 frames are six seconds with the bike standing at x 0, so every spawn must appear at
		// x 150 and within the -8 to 9 lanes.
		for (int frame = 0; frame < 300; frame++, Run(0.02f))
		{
			spawned.UnionWith(Engine.scene.Where(spawn));
		}
		Assert.Equal(2, spawned.Select(o => o.tag).Distinct().Count());
		Assert.All(spawned, o => Assert.Equal(150f, o.transform.position.x));
		Assert.All(spawned, o => Assert.InRange(o.transform.position.z, -8f, 9f));
		// After a pause and one frame to settle, six more seconds must neither add nor remove any
		// car or pickup.
		race.menu.State = NGameMenu.NGameMenuState.Pause;
		Run(0.02f);
		int left = Engine.scene.Count(spawn);
		Run(6f);
		Assert.Equal(left, Engine.scene.Count(spawn));
	}

	[Fact]
	public void APickupPaysByItsNamePlaysTheSoundAndIsRemoved()
	{
		StartRace();
		// The last entry, 0, is the plain coin child, whose name gives no amount; it must still
		// pay between 50 and 999.
		int[] amounts = { 50, 100, 500, 1000, 5000, 0 };
		for (int prefab = 0; prefab < amounts.Length; prefab++)
		{
			int money = PlayerPrefs.GetInt("money");
			// Each pickup is placed on the bike so the boxes overlap in the next frame; the coin,
			// as the bike's child, moves with it.
			GameObject pickup = prefab < 5 ? Spawn(prefab, bike.transform.position) : Race.Box(Race.Child(bike, "coin", new Vector3()), new Vector3(1f, 1f, 1f)).gameObject;
			pickup.tag = "money";
			Run(0.02f);
			Assert.InRange(PlayerPrefs.GetInt("money") - money, amounts[prefab] == 0 ? 50 : amounts[prefab], amounts[prefab] == 0 ? 999 : amounts[prefab]);
			// Destroyed in that frame, the pickup now converts to false.
			Assert.False(pickup);
		}
		Assert.True(SoundPlayer.Instance.audio.isPlaying);
		Assert.Equal("getMoney", SoundPlayer.Instance.audio.clip.name);
	}

	[Fact]
	public void TheScoreIsTheWholeDistanceTravelledAndTheHudShowsIt()
	{
		StartRace();
		buttons.PressGas();
		Run(2.5f);
		buttons.PressBrake();
		Run(1f);
		// The score must be the whole part of x after both gas and brake.
		Assert.Equal((int)bike.transform.position.x, bike.GetComponent<MoveTank>().scores);
		Assert.Equal(((int)bike.transform.position.x).ToString(), Texts(OneTupGUI.Instance).Split('|')[0]);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(100000, false)]
	public void HittingACarStopsTheBikeAndEndsTheGameAbout2SecondsLater(int best, bool raised)
	{
		PlayerPrefs.SetInt("best_dists", best);
		Transform moto = StartRace();
		buttons.PressGas();
		Run(1f);
		// Output is captured from just before the crash, so both the ad message and the absence of
		// any earlier output can be checked.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Spawn(5, moto.position);
		Run(0.02f);
		float x = moto.position.x;
		GameObject rider = bike.GetComponent<MoveTank>().plAnim;
		Assert.False(bike.GetComponent<MotorControl>().enabled || bike.GetComponent<MoveLR>().enabled);
		// With this, 96 frames have passed since the hit: the rider must be loose, the bike still
		// and the game not over; 15 frames later the ad and the lose panel appear.
		Run(1.9f);
		Assert.False(rider.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(x, moto.position.x);
		Assert.Equal("NoPause", state + output.ToString());
		Run(0.3f);
		Assert.Contains("ad was asked for", output.ToString());
		Console.SetOut(console);
		Assert.True(race.menu.losePanel.activeSelf);
		// A best of 0 is raised to the crash position, but a best of 100000 stands.
		Assert.Equal(raised ? (int)x : best, PlayerPrefs.GetInt("best_dists"));
	}

	[Fact]
	public void TheSoundSettingMutesTheBikeAndAPauseOrACrashMutesIt()
	{
		PlayerPrefs.SetInt("SoundEnabled", 0);
		StartRace();
		string muted = bike.GetComponent<AudioSource>().mute + " ";
		// LoadLevel empties the scene, so the second race starts alone.
		Application.LoadLevel(0);
		PlayerPrefs.SetInt("SoundEnabled", 1);
		AudioSource sound = StartRace().GetComponent<AudioSource>();
		muted += sound.mute + " ";
		race.menu.State = NGameMenu.NGameMenuState.Pause;
		Run(0.02f);
		muted += sound.mute + " ";
		race.menu.State = NGameMenu.NGameMenuState.NoPause;
		Run(0.02f);
		muted += sound.mute + " ";
		Spawn(5, bike.transform.position);
		Run(0.02f);
		// The mute readings are taken with sound off, with sound on, paused, resumed and crashed.
		Assert.Equal("True False True False True", muted + sound.mute);
	}

	// The clock reads 00:59, 02:59 or 04:59 after the first frame: rounds 0, 1 and 2.
	private int Round()
	{
		Assert.Matches("^0[024]:59$", race.round.labTime.text);
		// The minutes digit, 0, 2 or 4, halves to round 0, 1 or 2.
		return (race.round.labTime.text[1] - '0') / 2;
	}

	[Fact]
	public void ReachingTheRoundsDistanceWinsAndPaysItsPrize()
	{
		Transform moto = StartRace();
		int round = Round();
		int money = PlayerPrefs.GetInt("money");
		// The full distances are twice these: 2700, 8500 and 14000. Half the way must fill half
		// the bar; the rest wins and pays 10000 × (round + 1).
		Vector3 half = new Vector3(new[] { 1350f, 4250f, 7000f }[round], 0f, 0f);
		moto.position += half;
		Run(0.04f);
		Assert.Equal(0.5f, race.round.progresBar.value, 3);
		moto.position += half;
		Run(0.04f);
		Assert.True(race.menu.winPanel.activeSelf);
		Assert.Equal(NGameMenu.NGameMenuState.Pause, state);
		Assert.Equal(10000 * (round + 1), PlayerPrefs.GetInt("money") - money);
	}

	[Fact]
	public void TheRoundIsLostAtTimeOutEvenWhenTheDistanceIsReachedInTheSameFrame()
	{
		Transform moto = StartRace();
		int money = PlayerPrefs.GetInt("money");
		// With the spawner off, no car can end the race early.
		race.spawner.SetActive(false);
		// After the first frame, a step of the round's time less one second must bring the clock
		// to 00:00.
		Engine.Step(new[] { 60f, 180f, 300f }[Round()] - 1f);
		Assert.Equal("00:00", race.round.labTime.text);
		// 14000 is the longest round's distance, so the goal is passed in any round; the 0.5 s
		// frame where time runs out must not pause yet, and the next one must end in a loss with
		// no prize.
		moto.position += new Vector3(14000f, 0f, 0f);
		Engine.Step(0.5f);
		Assert.Equal(NGameMenu.NGameMenuState.NoPause, state);
		Engine.Step(0.5f);
		Assert.True(race.menu.losePanel.activeSelf && !race.menu.winPanel.activeSelf);
		Assert.Equal(money, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void DestroyerRemovesOnlyCarsAndPickupsAndAPickupTouchingACarIsRemoved()
	{
		StartRace();
		GameObject end = race.sky.transform.FindChild("Destroyer").gameObject;
		Vector3 aside = new Vector3(0f, 0f, 5f);
		// A car and a pickup on the Destroyer, a pickup 5 aside but still inside its 40-wide box,
		// an untagged rock child, and a car and a pickup overlapping at y 0, far above the bike's
		// -9.84; only the rock and that last car may stay.
		GameObject[] things = { Spawn(5, end.transform.position), Spawn(0, end.transform.position + aside), Race.Box(Race.Child(end, "rock", aside * -1f), aside).gameObject, Spawn(5, aside), Spawn(0, aside) };
		Run(0.02f);
		Assert.Equal("False False True True False", string.Join(" ", things.Select(o => (bool)o)));
	}

	[Fact]
	public void TurnSignalBlinksThreeTimesThenStaysOff()
	{
		PovorotControl signals = new GameObject("Signals").AddComponent<PovorotControl>();
		signals.migLeft = new GameObject("left");
		signals.migRight = new GameObject("right");
		signals.migRight.SetActive(false);
		signals.migL = true;
		string lamps = "";
		// The first sample comes after 12 frames, then one every 25; each adds left then right,
		// over eight samples. Left is on at the first, third and fifth, right never.
		for (Run(0.24f); lamps.Length < 16; Run(0.5f))
		{
			lamps += (signals.migLeft.activeSelf ? "1" : "0") + (signals.migRight.activeSelf ? "1" : "0");
		}
		Assert.Equal("1000100010000000", lamps);
	}

	[Fact]
	public void MapChoiceShowsTheNamesInTheSystemLanguageLoadsLevelsAndCloses()
	{
		ChoosenMap map = Race.Menu();
		// The same object must show English words, then Russian ones after the language changes;
		// the map buttons must load levels 4, 2 and 5.
		Assert.Equal("City|Highway|Village", Texts(map));
		Application.systemLanguage = SystemLanguage.Russian;
		Assert.Equal("Город|Трасса|Деревня", Texts(map));
		map.Button_Close_Click();
		Assert.False(map.gameObject.activeSelf);
		string levels = "";
		foreach (Action click in new Action[] { map.Button_Map1_Click, map.Button_Map2_Click, map.Button_Map3_Click })
		{
			click();
			levels += Application.loadedLevel;
		}
		Assert.Equal("425", levels);
	}

	[Fact]
	public void DayNightPanelShowsItsWordsAndCloses()
	{
		CloseSprite2 panel = new GameObject("DayNight").AddComponent<CloseSprite2>();
		Assert.Equal("Day|Night", Texts(panel));
		panel.Button_Close_Click();
		Assert.False(panel.gameObject.activeSelf);
	}

	[Fact]
	public void ShopLabelsPutAColonAfterTheStatNames()
	{
		// The stat names get a colon; the other words don't.
		Assert.Equal("Speed:|Acceleration:|Handling:|Play|Buy|Loading...|Time trial|Sidecar", Texts(new GameObject("Shop").AddComponent<LocalizShopWords>()));
	}

	[Theory]
	[InlineData(SystemLanguage.English, "Menu|Shop|Restart|You Lose!")]
	[InlineData(SystemLanguage.Russian, "Меню|Гараж|Переиграть|Ты проиграл")]
	public void LoseMenuLabelsItsButtonsInTheSystemLanguage(SystemLanguage language, string words)
	{
		Application.systemLanguage = language;
		StartRace();
		// OnLost shows the panel, so the frame in Texts wakes TranslatePauseWords.
		race.menu.OnLost();
		Assert.Equal(words, Texts(race.menu.losePanel.GetComponent<TranslatePauseWords>()));
	}
}
