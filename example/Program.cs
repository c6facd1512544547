// The host: plays the part of the Unity player for the scripts in src/. It holds the build
// settings (the scene list), sets each scene up as its scene file would (the objects the scripts
// look up by name and the inspector wiring of their fields), runs frames and turns typed commands
// into player input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Reads one command a line until input ends or Host.quit is set by Application.Quit. An
	/// exception from a command is printed and the loop goes on, so a bad line such as "frames x"
	/// leaves the session running.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	/// <summary>
	/// The list order is the build order, so index 0, main_menu, opens first. Clearing the list and
	/// Host.quit first lets Start run again, as each test does, without doubled scenes or an
	/// earlier quit ending the new run.
	/// </summary>
	public static void Start()
	{
		Host.scenes.Clear();
		Host.scenes.Add(("main_menu", MainMenu));
		Host.scenes.Add(("level_select", LevelSelect));
		Host.scenes.Add(("level_select_new", LevelSelectNew));
		Host.scenes.Add(("TheCity", TheCity));
		Host.scenes.Add(("araba_degistir", ArabaDegistir));
		Host.quit = false;
		Application.LoadLevel(0);
	}

	public static void Run(string line)
	{
		// Words are split on spaces with empties dropped, and rest is every word after the first,
		// rejoined. "load  TheCity" gives rest "TheCity"; a blank line has no first word, so the
		// null case does nothing.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", words.Skip(1));
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "frames":
				// int.Parse throws on a missing or non-numeric count; the loop stops early once a
				// script has quit.
				for (int i = int.Parse(rest); i > 0 && !Host.quit; i--)
					Host.Frame();
				break;
			case "click":
				// The words after the method name are parsed as integers: "click Level 7" calls
				// Level(7).
				Click(words[1], words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
				break;
			case "gui":
				// gui and key only set the input of the next frame and press nothing until a
				// frames command runs one; Frame clears both afterwards.
				Host.click = rest;
				break;
			case "key":
				Host.key = Enum.Parse<KeyCode>(rest, true);
				break;
			case "hit":
				// The car is the first active object with collision_detect, so First throws
				// outside TheCity. The other object is the active one with that name, or a new
				// one, and the message is sent as the frame's input.
				var car = Host.objects.First(o => o.activeInHierarchy && o.GetComponent<collision_detect>());
				var other = GameObject.Find(rest) ?? new GameObject(rest);
				Host.Frame(() => car.SendMessage("OnCollisionEnter", new Collision(other)));
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "load":
				// An unknown name makes FindIndex give -1, which Load rejects with an exception.
				Application.LoadLevel(rest);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("commands: frames N, click METHOD [N], gui LABEL, key escape, hit NAME, pref KEY N, load SCENE, show");
				break;
		}
	}

	// A UI button: the method on the script that has it, scripts on active objects first (the
	// in-level menu's buttons call the controls' script after the controls are hidden).
	static void Click(string method, object[] args)
	{
		// OrderBy keeps list order within each group, so the first active script with the method
		// wins over any inactive one.
		foreach (var o in Host.objects.OrderBy(o => !o.activeInHierarchy).ToList())
		{
			foreach (var script in o.GetComponents<MonoBehaviour>())
			{
				var m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
				// Only the name and the number of parameters are matched; an argument of another
				// type makes Invoke throw.
				if (m != null && m.GetParameters().Length == args.Length)
				{
					// Runs as the frame's input, after pending Start calls and before Update and
					// OnGUI. DoNotWrapExceptions lets Main print the script's own message.
					Host.Frame(() => m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null));
					return;
				}
			}
		}
		Console.WriteLine("no script has " + method);
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var o in Host.objects.Where(o => o.activeInHierarchy))
		{
			var text = o.GetComponent<Text>();
			var image = o.GetComponent<Image>();
			Console.WriteLine("  " + (o.transform.parent ? o.transform.parent.name + "/" : "") + o.name + " at " + o.transform.position + " rotation " + o.transform.eulerAngles + " scale " + o.transform.localScale
				+ (text ? " text \"" + text.text + "\"" : "") + (image ? (image.sprite ? " sprite " + image.sprite.name : "") + (image.enabled ? " enabled" : " disabled") : ""));
		}
		// drawn holds only the last frame's GUI calls, because Frame clears it before OnGUI.
		Console.WriteLine("drawn: " + string.Join(", ", Host.drawn));
		Console.WriteLine("prefs: " + string.Join(", ", Host.prefs.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("timer: " + timer.timerStatic.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + (timer.zamanDevam ? " running" : " stopped"));
	}

	/// <summary>
	/// During scene setup Host is loading, so SetActive and AddComponent wake nothing here; Load
	/// wakes the objects after setup, in creation order.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// A bare RectTransform used as a position target; with no parent, its local position is also
	/// its position.
	/// </summary>
	static RectTransform Marker(string name, float x, float y)
	{
		var t = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
		t.localPosition = new Vector3(x, y, 0);
		return t;
	}
	/// <summary>
	/// GUI.Button names a button with empty text by its style's name, so these names are what a gui
	/// command matches for such buttons.
	/// </summary>
	static GUIStyle Style(string name) => new GUIStyle { name = name };

	static void MainMenu()
	{
		var menu = Make("menu");
		var b = menu.AddComponent<button_OnClick>();
		menu.AddComponent<backPress>();
		b.car_0 = Make("car_0");
		b.car_1 = Make("car_1");
		b.car_2 = Make("car_2");
		b.kamera = Make("kamera");
		b.kamera.transform.eulerAngles = new Vector3(11.5f, 0, 0);
		b.ana = Make("ana");
		// Panels start on markers: ana on orta (0), reklam_obje on reklam_orta (y 400) and
		// car_menu on car_sag (x 1500).
		b.reklam_obje = Make("reklam_obje", y: 400);
		b.car_menu = Make("car_menu", x: 1500);
		b.s_lock = Make("s_lock", b.car_menu, false);
		b.yazi = Make("yazi", b.s_lock).AddComponent<Text>();
		b.alt = Marker("alt", 0, -1080);
		b.orta = Marker("orta", 0, 0);
		b.car_sag = Marker("car_sag", 1500, 0);
		b.car_orta = Marker("car_orta", 500, 0);
		b.reklam_ust = Marker("reklam_ust", 0, 700);
		b.reklam_orta = Marker("reklam_orta", 0, 400);
	}

	static void LevelSelect()
	{
		var o = Make("level_select");
		o.AddComponent<level_select>().level = Style("level");
		o.AddComponent<backPress>();
	}

	static void LevelSelectNew()
	{
		Make("levels").AddComponent<levels_button>();
		// Four shared sprites named 0 to 3, so a star count can be read from the sprite's name.
		var starTex = Enumerable.Range(0, 4).Select(i => new Sprite { name = i.ToString() }).ToArray();
		for (int n = 1; n <= 35; n++)
		{
			// Buttons are named 1 to 35, and each has a child named stars holding a level_Stars
			// and its Image.
			var stars = Make("stars", Make(n.ToString()));
			var s = stars.AddComponent<level_Stars>();
			s.theImage = stars.AddComponent<Image>();
			s.starTex = starTex;
		}
	}

	static void TheCity()
	{
		var stop = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// All three cars start active. CarMain sits on the level object, which is created
			// after them and so woken later; it turns off every car but the stored one.
			var car = Make("car_" + i);
			car.AddComponent<Rigidbody>();
			car.AddComponent<CarControl>();
			car.AddComponent<collision_detect>();
			stop[i] = Make("stop_" + i, car, false);
		}
		Make("Finish_2", z: 10);
		Make("engel", x: 3, z: 5);
		var level = Make("level");
		level.AddComponent<CarMain>();
		level.AddComponent<timer>();
		level.AddComponent<EndStateControl>();
		var finished = level.AddComponent<levelFinished_new>();
		level.AddComponent<levelFinished>();
		var over = level.AddComponent<gameOver>();
		var cameras = level.AddComponent<CameraControl>();
		// Only kamera_0 starts active, matching CameraControl's m_currCamera default of 0.
		cameras.cameras = new[] { Make("kamera_0"), Make("kamera_1", active: false), Make("kamera_2", active: false) };
		level.AddComponent<backPress>();

		var controls = Make("controls");
		var ic = controls.AddComponent<button_OnClick_ic>();
		ic.vites_d = Make("vites_d", controls);
		ic.vites_r = Make("vites_r", controls);
		ic.stop_0 = stop[0];
		ic.stop_1 = stop[1];
		ic.stop_2 = stop[2];
		ic.kameraSc = cameras;

		var panel = Make("level_finished", active: false);
		var anim = panel.AddComponent<levelFinished_anim>();
		anim.star1 = Make("star_1", panel, false);
		anim.star2 = Make("star_2", panel, false);
		anim.star3 = Make("star_3", panel, false);
		anim.st_1 = anim.star1.AddComponent<Image>();
		anim.st_2 = anim.star2.AddComponent<Image>();
		anim.st_3 = anim.star3.AddComponent<Image>();
		anim.st_1.enabled = anim.st_2.enabled = anim.st_3.enabled = false;

		// The game-over panel starts 1080 below its konum marker at 0.
		var gameOverPanel = Make("gameOver", active: false, y: -1080);
		gameOverPanel.AddComponent<gameOver_anim>().konum = Marker("konum", 0, 0);
		over.gameOverObjesi = gameOverPanel;
		over.startapp = Make("startapp", active: false);
		over.ana = controls;
		finished.level_finished = panel;
		finished.gameOver_objesi = gameOverPanel;
		finished.controlCanvas = controls;
	}

	static void ArabaDegistir()
	{
		var a = Make("araba_degistir").AddComponent<araba_degistir>();
		a.sol = Style("sol");
		a.sag = Style("sag");
		a.play = Style("play");
		a.locked = Style("locked");
		a.car0 = Make("car_0");
		a.car1 = Make("car_1");
		a.car2 = Make("car_2");
	}
}
