// The start: it builds the menu and race scenes as Unity would load them and plays a race by frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the race scene as a level would hold it, setting by hand the fields an inspector would
/// set. Construction only adds objects to Engine.scene; scripts on active objects get their Awake
/// and Start in the next Engine.Step.
/// </summary>
public class Race
{
	/// <summary>
	/// Both bikes are built alike and handed to ChosenMotoControl; the tests expect the one saved
	/// under ChosenMoto to be switched on and the other left inactive.
	/// </summary>
	public GameObject[] bikes = new GameObject[2];

	public ButtonsControl buttons;

	public NGameMenu menu;

	public GameObject spawner;

	public SmoothFollow follow;

	public MoveSky sky;

	public TimeControl round;

	public Race(bool village)
	{
		// This one ad component is shared by every bike's MoveTank and by TimeControl.
		AdMobBannerInterstitial ad = new GameObject("ads").AddComponent<AdMobBannerInterstitial>();
		// SoundPlayer.Play finds clips by name, and the pickup test expects this clip on its
		// source after a pickup.
		AudioClip pickup = new AudioClip { name = "getMoney" };
		new GameObject("speedArrow") { tag = "speedArrow" };
		for (int i = 0; i < this.bikes.Length; i++)
		{
			GameObject bike = this.bikes[i] = new GameObject("moto" + i) { tag = "Player" };
			// Engine.Step skips inactive objects, so none of this bike's scripts wake until it is
			// switched on.
			bike.SetActive(false);
			// The Destroyer sits at this same height, and the camera starts 10 behind and 4 above,
			// the offset SmoothFollow measures at Start.
			bike.transform.position = new Vector3(0f, -9.84f, 0f);
			bike.transform.eulerAngles = new Vector3(0f, 90f, 0f);
			Box(bike, new Vector3(2f, 2f, 1f));
			bike.AddComponent<MotorControl>();
			bike.AddComponent<MoveLR>().isVillage = village;
			bike.AddComponent<MotorGUI>();
			MoveTank tank = bike.AddComponent<MoveTank>();
			tank.AdInterst = ad;
			tank.mainMoto = bike;
			// Child adds offsets in world axes, not turned by the bike's 90 degree yaw; the
			// Rigidbody stays kinematic until player_ragdoll, which finds it on the same object,
			// frees it.
			tank.plAnim = Child(bike, "rider", new Vector3(0f, 1f, 0f));
			tank.plAnim.AddComponent<Rigidbody>().isKinematic = true;
			tank.plreg = tank.plAnim.AddComponent<player_ragdoll>();
			tank.audioGetMoney = pickup;
			tank.audioPl = bike.AddComponent<AudioSource>();
			Child(bike, "FrontFara", new Vector3(1f, 0.5f, 0f)).AddComponent<Light>();
			Child(bike, "View2", new Vector3(-0.2f, 1.5f, 0f));
			Child(bike, "View3", new Vector3(-4f, 2f, 3f));
		}
		this.buttons = new GameObject("Buttons").AddComponent<ButtonsControl>();
		this.buttons.sprite_Fara = Label<UISprite>("sprite_Fara", this.buttons.gameObject);
		this.menu = new GameObject("NGameMenu").AddComponent<NGameMenu>();
		// Both panels start hidden, so scripts on them get no Awake or Update until OnLost or
		// OnWon shows one.
		this.menu.losePanel = Child(this.menu.gameObject, "LosePanel", new Vector3());
		this.menu.winPanel = Child(this.menu.gameObject, "WinPanel", new Vector3());
		Labels(this.menu.losePanel.AddComponent<TranslatePauseWords>());
		this.menu.losePanel.SetActive(false);
		this.menu.winPanel.SetActive(false);
		Labels(new GameObject("HUD").AddComponent<OneTupGUI>());
		SoundPlayer sound = new GameObject("SoundPlayer").AddComponent<SoundPlayer>();
		sound.gameObject.AddComponent<AudioSource>();
		sound.clips = new[] { pickup };
		this.spawner = new GameObject("Spawner");
		ChosenMotoControl chosen = this.spawner.AddComponent<ChosenMotoControl>();
		chosen.playerMoto = this.bikes;
		SpawnMoneys moneys = this.spawner.AddComponent<SpawnMoneys>();
		moneys.isVillage = village;
		// Each pickup is named m_ plus its amount and tagged money; the tests expect the amount
		// paid to follow the name.
		moneys.moneyPrefabs = Array.ConvertAll(new[] { 50, 100, 500, 1000, 5000 }, amount => Prefab("m_" + amount, "money", new Vector3(1f, 1f, 1f)));
		Array.ForEach(moneys.moneyPrefabs, prefab => prefab.AddComponent<moneyControl>());
		SpawnEnemys cars = this.spawner.AddComponent<SpawnEnemys>();
		cars.isVillage = village;
		cars.carPrefabs = new[] { Prefab("car", "enemy", new Vector3(4f, 2f, 2f)) };
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(-10f, -5.84f, 0f);
		camera.transform.eulerAngles = new Vector3(15f, 90f, 0f);
		camera.AddComponent<Camera>();
		chosen.smoothCamera = this.follow = camera.AddComponent<SmoothFollow>();
		chosen.moveSky = this.sky = new GameObject("Sky").AddComponent<MoveSky>();
		// The sky is kept level with the player along x, so this child trails the bike by 40; its
		// 50 by 40 box spans z from -20 to 20.
		Box(Child(this.sky.gameObject, "Destroyer", new Vector3(-40f, -9.84f, 0f)), new Vector3(2f, 50f, 40f)).gameObject.AddComponent<Destroyer>();
		this.round = Labels(new GameObject("TimeControl").AddComponent<TimeControl>());
		this.round.AdInterst = ad;
		this.round.progresBar = Label<UIProgressBar>("progresBar", this.round.gameObject);
	}

	public static ChoosenMap Menu()
	{
		return Labels(new GameObject("MapChoice").AddComponent<ChoosenMap>());
	}

	public static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position + position;
		return child;
	}

	public static T Label<T>(string name, GameObject parent) where T : Component, new()
	{
		return Child(parent, name, new Vector3()).AddComponent<T>();
	}

	// Gives each unset label of the script a label of its own, as the inspector would.
	public static T Labels<T>(T script) where T : MonoBehaviour
	{
		// Only public fields are searched, and set ones are kept, so a second call on the same
		// script adds nothing.
		foreach (FieldInfo field in script.GetType().GetFields().Where(field => field.FieldType == typeof(UILabel) && field.GetValue(script) == null))
		{
			field.SetValue(script, Label<UILabel>(field.Name, script.gameObject));
		}
		return script;
	}

	public static Collider Box(GameObject owner, Vector3 size)
	{
		Collider box = owner.AddComponent<Collider>();
		box.isTrigger = true;
		box.size = size;
		return box;
	}

	// A prefab is an asset: only its clones are in the scene.
	public static GameObject Prefab(string name, string tag, Vector3 size)
	{
		GameObject prefab = new GameObject(name) { tag = tag };
		// The GameObject constructor puts every object in Engine.scene; removing it here keeps
		// Step from running its scripts or testing its box.
		Engine.scene.Remove(prefab);
		Box(prefab, size);
		return prefab;
	}

	public static void Main(string[] args)
	{
		ChoosenMap map = Menu();
		// One frame runs ChoosenMap's Awake, Start and Update, so its name labels hold text before
		// they are printed.
		Engine.Step(0.02f);
		Console.WriteLine("Maps: {0} | {1} | {2}", map.name1.text, map.name2.text, map.name3.text);
		// The first argument picks the map button, 1 by default; the tests expect maps 1, 2 and 3
		// to load levels 4, 2 and 5, and any other argument finds no method and throws.
		typeof(ChoosenMap).GetMethod("Button_Map" + (args.Length > 0 ? args[0] : "1") + "_Click").Invoke(map, null);
		Console.WriteLine("Loaded level {0}", Application.loadedLevel);
		Race race = new Race(Application.loadedLevel == 5);
		race.buttons.PressGas();
		for (int frame = 1; race.menu.State == NGameMenu.NGameMenuState.NoPause; frame++)
		{
			// Tilt repeats every 250 frames: -0.5 for frames 0 to 49 of each cycle, 0.5 for 50 to
			// 99, then level; frame 260, for example, gives 260 % 250 = 10 and so -0.5.
			Input.acceleration = new Vector3(frame % 250 < 50 ? -0.5f : frame % 250 < 100 ? 0.5f : 0f, 0f, 0f);
			if (frame == 100)
			{
				race.buttons.Button_Fara_Click();
			}
			Engine.Step(0.02f);
			if (frame % 50 == 0)
			{
				Transform bike = race.follow.Target;
				Console.WriteLine("{0}  speed {1:F1}  lane {2:F1}  score {3}  money {4}", race.round.labTime.text, bike.GetComponent<MotorControl>().speed, bike.position.z, OneTupGUI.Instance.scores, PlayerPrefs.GetInt("money"));
			}
		}
		// One more frame wakes the scripts on the panel just shown, so its labels are filled
		// before they are read.
		Engine.Step(0.02f);
		string outcome = race.menu.winPanel.activeSelf ? race.round.labPobeda.text : race.menu.losePanel.GetComponent<TranslatePauseWords>().lab_Lose.text;
		Console.WriteLine("{0}  best distance {1}  money {2}", outcome, PlayerPrefs.GetInt("best_dists"), PlayerPrefs.GetInt("money"));
	}
}
