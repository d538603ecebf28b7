// The start: it does Unity's part for the scripts of src/. It builds each scene's objects with the
// scripts attached and their public fields wired as the scene would, runs the frames, delivers the
// typed input and switches scenes when Application.LoadLevel asks. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Game {
	public const float FrameLength = 0.02f;

	readonly HashSet<GameObject> awoken = new HashSet<GameObject>();
	readonly HashSet<GameObject> started = new HashSet<GameObject>();
	/// <summary>
	/// The scene's script whose public methods the UI buttons call.
	/// </summary>
	MonoBehaviour script;

	/// <summary>
	/// The objects that hold buttons: while one is hidden its button takes no click. The garage's
	/// buttons hide themselves; the menu's level buttons sit on the level list.
	/// </summary>
	static readonly Dictionary<string, string> buttons = new Dictionary<string, string> {
		{ "Next", "NextButton" }, { "Previous", "PreviousButton" }, { "BuyCar", "BuyButton" }, { "PlayButton", "Playbutton" }
	};

	public static void Main() {
		Game game = new Game();
		game.Print();
		string line;
		while (Application.isPlaying && (line = Console.ReadLine()) != null) {
			try {
				game.Run(line);
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
				Console.WriteLine("usage: click NAME | key escape | volume V | wait SECONDS | hit | ride SPEED SECONDS | jump SECONDS | finish | saved");
			}
			game.Print();
		}
	}

	public Game() {
		Application.isPlaying = true;
		Time.unscaledDeltaTime = FrameLength;
		Application.LoadLevel(0);
		Frame();
	}

	public static GameObject Find(string name) {
		return GameObject.scene.Find(o => o.name == name);
	}

	public void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		GameObject bike = GameObject.FindGameObjectWithTag("Player");
		if (bike == null && Array.IndexOf(new[] { "hit", "ride", "jump", "finish" }, words[0]) >= 0) {
			Console.WriteLine("no bike here");
			return;
		}
		switch (words[0]) {
		case "click":
			Click(words[1]);
			break;
		case "key":
			if (words[1] != "escape") {
				throw new FormatException();
			}
			Input.keyDown = KeyCode.Escape;
			Frame();
			Input.keyDown = KeyCode.None;
			break;
		case "volume":
			GameObject slider = Find("volume");
			if (slider == null) {
				Console.WriteLine("no volume slider here");
				return;
			}
			slider.GetComponent<Slider>().value = float.Parse(words[1]);
			Frame();
			break;
		case "wait":
			Wait(float.Parse(words[1]));
			break;
		case "hit":
			GameObject obstacle = Find("Obstacle");
			bike.SendMessage("OnCollisionEnter", new Collision(obstacle));
			obstacle.SendMessage("OnCollisionEnter", new Collision(bike));
			Frame();
			break;
		case "ride":
			bike.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, float.Parse(words[1]));
			Wait(float.Parse(words[2]));
			bike.GetComponent<Rigidbody>().velocity = new Vector3();
			break;
		case "jump":
			bike.SendMessage("OnCollisionExit", new Collision(null));
			Wait(float.Parse(words[1]));
			bike.SendMessage("OnCollisionEnter", new Collision(null));
			break;
		case "finish":
			bike.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Finish").GetComponent<Collider>());
			Frame();
			break;
		case "saved":
			foreach (KeyValuePair<string, object> pref in PlayerPrefs.saved) {
				Console.WriteLine(pref.Key + " = " + pref.Value);
			}
			break;
		default:
			throw new FormatException();
		}
	}

	void Click(string method) {
		string holder;
		if (!buttons.TryGetValue(method, out holder) && method.StartsWith("Level")) {
			holder = "LevelsUI";
		}
		GameObject button = holder == null ? null : Find(holder);
		if (button != null && !button.activeSelf) {
			Console.WriteLine(method + " is hidden");
			return;
		}
		MethodInfo handler = script == null ? null : script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (handler == null || handler.GetParameters().Length > 0) {
			Console.WriteLine("no button " + method + " here");
			return;
		}
		handler.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		Frame();
	}

	void Wait(float seconds) {
		for (int i = (int)Math.Round(seconds / FrameLength); i > 0 && Application.isPlaying; i--) {
			Frame();
		}
	}

	/// <summary>
	/// A scene load asked for in the frame before takes effect first; Update runs even at timeScale 0.
	/// </summary>
	void Frame() {
		if (Application.levelToLoad >= 0) {
			Load(Application.levelToLoad);
		}
		Send("Awake", awoken);
		Send("Start", started);
		foreach (GameObject o in GameObject.scene.ToArray()) {
			if (o.activeSelf) {
				o.SendMessage("Update");
			}
		}
	}

	/// <summary>
	/// Sends the message once to each active object that has not had it, until none is left, since
	/// an Awake may activate more objects.
	/// </summary>
	static void Send(string message, HashSet<GameObject> done) {
		for (bool more = true; more; ) {
			more = false;
			foreach (GameObject o in GameObject.scene.ToArray()) {
				if (o.activeSelf && done.Add(o)) {
					o.SendMessage(message);
					more = true;
				}
			}
		}
	}

	void Load(int level) {
		Application.loadedLevel = level;
		Application.levelToLoad = -1;
		GameObject.scene.Clear();
		awoken.Clear();
		started.Clear();
		script = null;
		if (level == 0) {
			MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
			Wire(menu, "MainUi", "LevelsUI", "SettingsUI", "ControlsUI", "QuitUi");
		}
		else if (level == 11) {
			Vehicle_Script garage = Make("Vehicle_Script").AddComponent<Vehicle_Script>();
			Wire(garage, "NotEoughMoney");
			garage.cars = Row("Bike", true);
		}
		else if (level == 10) {
			Make("Loading_Script").AddComponent<Loading_Script>();
		}
		else {
			General general = Make("General").AddComponent<General>();
			Wire(general, "PauseUI", "CompleteUI", "FailedUI", "Quitui", "beforeFailPanel");
			general.Cameraa.AddComponent<BikeCamera>().distance = 4;
			general.Cars = Row("Bike", false);
			foreach (GameObject car in general.Cars) {
				car.tag = "Player";
				car.AddComponent<Rigidbody>();
				car.AddComponent<Collider>();
				car.AddComponent<Airtime>();
			}
			Levels_Script levels = Make("Levels_Script").AddComponent<Levels_Script>();
			GameObject obstacle = Make("Obstacle");
			obstacle.AddComponent<Obstacle>();
			obstacle.AddComponent<Collider>();
			if (level == 1) {
				levels.starting_points = Row("Start", false);
				levels.end_Points = Row("End", false);
				levels.unneeded_Effects = Row("UnneededEffect", true);
				levels.PreviousEffects = Row("PreviousEffect", true);
				foreach (GameObject end in levels.end_Points) {
					FinishPoint(end);
				}
			}
			else {
				FinishPoint(Make("Finish"));
			}
		}
	}

	static GameObject Make(string name) {
		return new GameObject(name);
	}

	static void FinishPoint(GameObject point) {
		point.tag = "Finish";
		point.AddComponent<Collider>();
	}

	/// <summary>
	/// Five objects NAME1 to NAME5, each at its own place.
	/// </summary>
	static GameObject[] Row(string name, bool active) {
		GameObject[] row = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			row[i] = Make(name + (i + 1));
			row[i].SetActive(active);
			row[i].transform.position = new Vector3(100 * (i + 1), 0, 0);
		}
		return row;
	}

	/// <summary>
	/// Gives each public object, Text, Slider and Image field of the script its own object named
	/// after the field, and makes it the scene's button target. The panels named start hidden.
	/// </summary>
	void Wire(MonoBehaviour target, params string[] hidden) {
		script = target;
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue(target, Make(field.Name));
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType)) {
				field.SetValue(target, Make(field.Name).AddComponent(field.FieldType));
			}
		}
		foreach (string panel in hidden) {
			Find(panel).SetActive(false);
		}
	}

	/// <summary>
	/// Prints what the screen shows: the scene, its active objects, and each Text, Slider and Image.
	/// </summary>
	public void Print() {
		string shown = "", values = "";
		foreach (GameObject o in GameObject.scene) {
			Text text = o.GetComponent<Text>();
			Slider slider = o.GetComponent<Slider>();
			Image image = o.GetComponent<Image>();
			if (text != null) {
				values += " " + o.name + " \"" + text.text + "\"";
			}
			else if (slider != null) {
				values += " " + o.name + " " + slider.value.ToString("0.##");
			}
			else if (image != null) {
				values += " " + o.name + " " + image.fillAmount.ToString("0.##");
			}
			else if (o.activeSelf) {
				shown += " " + o.name;
			}
		}
		Console.WriteLine("scene " + Application.loadedLevel + ":" + shown);
		if (values != "") {
			Console.WriteLine("   " + values);
		}
	}
}
