// Plays Unity's part: builds the scenes in code as the Inspector would, runs frames, and turns lines
// typed on standard input into button clicks (Object.Method), Inspector edits (Object.field=value)
// and seconds of frames (a number).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	public static void Register () {
		// LoadScene clears the object list, then calls the builder stored here under the scene
		// name. MainMenu builds nothing, so loading it leaves the scene empty.
		SceneManager.scenes["Shop"] = Shop;
		SceneManager.scenes["Game"] = Game;
		SceneManager.scenes["MainMenu"] = () => { };
	}

	/// <summary>
	/// Every new object joins the current scene's list at once. One made inactive cannot be reached
	/// by GameObject.Find, so a typed line cannot name it until something activates it.
	/// </summary>
	static GameObject Make (string name, float x = 0, bool active = true) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, 0);
		o.SetActive(active);
		return o;
	}

	static void Shop () {
		var shop = Make("Shop").AddComponent<inapppurchase>();
		shop.items = new[] { Make("Pistol", 0), Make("Rifle", 10), Make("Shotgun", 20) };
		shop.Prices = new[] { 0, 100, 200 };
		shop.camera_using = Make("Camera", -5);
		shop.price = Make("Price").AddComponent<Text>();
		shop.cash = Make("Cash").AddComponent<Text>();
		shop.BuyButton = Make("BuyButton", 0, false);
		shop.PlayButton = Make("PlayButton");
		shop.Buy_canvas = Make("BuyCanvas", 0, false);
		shop.PlayerPreference = "cash";
		shop.SceneName = "Game";
		var ads = Make("AdsManager");
		ads.AddComponent<unityAdManager>();
		ads.AddComponent<AdsCreater>();
	}

	static void Game () {
		Make("AdsManager").AddComponent<unityAdManager>();
		Make("Enviroment").AddComponent<AudioSource>();
		Make("Player").AddComponent<TunrOnPistols>().weapons = new[] { Make("Pistol", 0, false), Make("Rifle", 0, false), Make("Shotgun", 0, false) };
		var ads = Make("Ads").AddComponent<adrunbackground>();
		ads.interval = 60;
		ads.increment = 30;
		var intro = Make("Intro");
		intro.AddComponent<CPC_CameraPath>().points = new[] { new Vector3(0, 20, -20), new Vector3(10, 10, -10), new Vector3(0, 2, -5) };
		var turnOn = intro.AddComponent<Turnoncamera>();
		turnOn.camera1 = Make("MainCamera", 0, false);
		turnOn.canvas = Make("Canvas", 0, false);
		var waypoints = new[] { Make("Waypoint0", 0), Make("Waypoint1", 10), Make("Waypoint2", 20) };
		foreach (var name in new[] { "Guard", "Wanderer" }) {
			var enemy = Make(name, 5);
			enemy.AddComponent<NavMeshAgent>();
			enemy.AddComponent<Animation>();
			enemy.AddComponent<AnimateCharacter>().AnimationName = "idle";
			var patrol = enemy.AddComponent<Patrolligpoints>();
			patrol.waypoints = waypoints;
			patrol.sequenced = name == "Guard";
			patrol.speed = 2;
			patrol.StoppingDistance = 1;
		}
	}

	/// <summary>Does one typed line; a click or an edit is followed by one frame, as the game runs on.</summary>
	public static void Do (string line) {
		var inv = CultureInfo.InvariantCulture;
		// A number runs whole frames only: "2" gives 64 frames of 1/32 s, and anything under 1/32
		// s runs none.
		if (float.TryParse(line, NumberStyles.Float, inv, out var seconds)) {
			Engine.Run(seconds);
			return;
		}
		// Splitting with a count of 2 keeps later dots or equals signs in the rest.
		// "Guard.Stop=true" gives field Stop and value "true", while "Shop.Buy" gives method Buy.
		var parts = line.Split('.', 2);
		var edit = parts[1].Split('=', 2);
		// Takes the first component, in the order added, that has a public field of that name when
		// a value is given, or a public parameterless method otherwise. An unknown or inactive
		// object, or no match, throws, and Main prints the message.
		var (owner, member) = GameObject.Find(parts[0]).components
			.Select(c => (c, m: edit.Length == 2 ? (MemberInfo)c.GetType().GetField(edit[0]) : c.GetType().GetMethod(edit[0], Type.EmptyTypes)))
			.First(x => x.m != null);
		// The value text is converted to the field's type with the invariant culture, so "1.5"
		// parses the same everywhere.
		if (member is FieldInfo field)
			field.SetValue(owner, Convert.ChangeType(edit[1], field.FieldType, inv));
		else
			((MethodInfo)member).Invoke(owner, null);
		// One frame lets Start and Update react before Main shows the scene.
		Engine.Run(Time.deltaTime);
	}

	static void Show () {
		Console.WriteLine($"-- {SceneManager.current}, {Time.time:0.##} s");
		foreach (var o in GameObject.scene.Where(o => o.activeSelf))
			Console.WriteLine($"   {o.name} {o.transform.position}" + string.Concat(o.components.OfType<Text>().Select(t => $" \"{t.text}\"")));
	}

	public static void Main () {
		Register();
		SceneManager.LoadScene("Shop");
		Engine.Run(Time.deltaTime);
		Show();
		// Show runs after every line, including one that threw.
		for (string line; (line = Console.ReadLine()) != null; Show()) {
			try {
				Do(line.Trim());
			} catch (Exception e) {
				// Reflection wraps an exception thrown inside an invoked method, so the inner one
				// carries the game's own message.
				Console.WriteLine("? " + (e.InnerException ?? e).Message);
			}
		}
	}
}
