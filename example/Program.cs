// Plays Unity's part for the game: builds each scene in code, with plain placeholder objects where
// there would be art, and feeds typed mouse and key commands to the engine stand-in frame by frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// float.Parse in Command uses the current culture, so a fixed culture makes "wait 1.3"
		// parse with a dot on any machine. Field values printed by Show follow the same culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// LoadLevel(0) reads Engine.scenes, so the scenes must be registered first; the Frame then
		// builds the pending scene "menu".
		Register();
		Application.LoadLevel(0);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	// The scenes in build order.
	public static void Register()
	{
		// The order of these calls is the build order; index 0 is the scene Main opens.
		Engine.AddScene("menu", () => { Camera(); Make("Menu").AddComponent<Menu>(); });
		Engine.AddScene("levels", () => Camera().gameObject.AddComponent<Slide>());
		Engine.AddScene("Load", () => Make("Load").AddComponent<Load>());
		// level1 has 3 beams, names level2 as the next level and passes "2"; level2 has 4 beams,
		// names level1 and passes "3".
		Engine.AddScene("level1", () => Level(3, "level2", "2"));
		Engine.AddScene("level2", () => Level(4, "level1", "3"));
		Engine.AddScene("numbers", Numbers);
		Engine.AddScene("demo", Demo);
	}

	public static void Command(string line)
	{
		// Runs of spaces are dropped, so "wait   1" works and a blank line does nothing.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try
		{
			switch (w[0])
			{
				// LoadLevel only records the request; the Frame right after builds the scene so
				// that the next command sees it.
				case "load": Application.LoadLevel(w[1]); Engine.Frame(); break;
				// A second down with new coordinates while held moves the pressed mouse, which is
				// how drags are typed.
				case "down": Engine.Mouse(float.Parse(w[1]), float.Parse(w[2]), true); break;
				// The release keeps the last position, so the button comes up where it was
				// pressed.
				case "up": Engine.Mouse(Input.mousePosition.x, Input.mousePosition.y, false); break;
				case "key": Engine.Key(Enum.Parse<KeyCode>(w[1])); break;
				// Run rounds to whole frames: "wait 0.1" is 6 frames at 1/60 s each.
				case "wait": Engine.Run(float.Parse(w[1])); break;
				case "show": Show(); break;
				// Unknown words throw FormatException so that they reach the same catch as bad
				// arguments.
				default: throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			// A missing argument (IndexOutOfRangeException), a bad number (FormatException) or a
			// key name that is not in KeyCode (ArgumentException) is reported, and reading goes
			// on.
			Console.WriteLine("unknown command: " + line);
		}
	}

	// Each object, its position (and rotation, if any), then the public fields of simple type of its components, then the PlayerPrefs.
	static void Show()
	{
		// Inactive objects are listed too; prefabs kept out of the scene are not.
		foreach (var g in Engine.scene.ToList())
		{
			string line = g.name + (g.activeSelf ? " active " : " inactive ") + g.transform.position;
			if (g.transform.eulerAngles.magnitude > 0f) line += " turned " + g.transform.eulerAngles;
			// Transform is skipped because its position is already printed.
			foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
				foreach (var f in c.GetType().GetFields().Where(f => f.DeclaringType == c.GetType()))
					if (f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType == typeof(Vector2) || f.FieldType == typeof(Vector3))
						line += " " + c.GetType().Name + "." + f.Name + "=" + f.GetValue(c);
			Console.WriteLine(line);
		}
		// Prefs come out sorted by key, since the stub keeps them in a SortedDictionary.
		Console.WriteLine("prefs:" + string.Concat(Engine.Prefs.Select(p => " " + p.Key + "=" + p.Value)));
	}

	static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The camera sits at z -10. Its x and y set the centre used by ScreenToWorldPoint, where one
	/// pixel is 10 / 480 units.
	/// </summary>
	static Camera Camera() { return Make("Main Camera", 0f, 0f, -10f).AddComponent<Camera>(); }

	/// <summary>
	/// Boxes are triggers, so they report overlaps but stop nothing.
	/// </summary>
	static GameObject Box(string name, float x, float y, float width, float height)
	{
		var g = Make(name, x, y);
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = true;
		return g;
	}

	// A tap marker: a small circle trigger on a kinematic body.
	static GameObject Marker(string name)
	{
		// The object stays out of the scene and only takes part once Instantiate copies it.
		var g = Engine.Prefab(name);
		var circle = g.AddComponent<CircleCollider2D>();
		circle.radius = 0.1f;
		circle.isTrigger = true;
		// The engine pairs triggers only when one side has a Rigidbody2D, so the body lets markers
		// reach the bodiless trampoline boxes; kinematic keeps gravity off.
		g.AddComponent<Rigidbody2D>().isKinematic = true;
		return g;
	}

	// The ball falls onto Batut_45, flies right through beams 1 to 3 onto Batut_45m, is thrown up,
	// falls back, is thrown left and comes to rest on the floor. A fourth beam hangs off its path.
	static void Level(int beams, string next, string nextNumber)
	{
		Camera();
		var ballObject = Make("ball", -6f, 3f);
		var body = ballObject.AddComponent<Rigidbody2D>();
		body.mass = 50f;
		body.isKinematic = true;
		// A solid collider of radius 0.25 lets the floor stop the ball.
		ballObject.AddComponent<CircleCollider2D>().radius = 0.25f;
		var run = ballObject.AddComponent<ball>();
		Box("Batut_45", -6f, -1f, 1f, 1f).AddComponent<Batut_45>().ball = ballObject;
		Box("Batut_45m", 6f, -2f, 1f, 1f).AddComponent<Batut_45m>().ball = ballObject;
		// Beams 1 to 3 stand at x -3, 0 and 3 on y -1, in the ball's path; beam 4 hangs at (0,
		// 3.5). The ball script counts objects by this name prefix.
		for (int i = 1; i <= beams; i++) Box("балка_" + i, i < 4 ? 3f * i - 6f : 0f, i < 4 ? -1f : 3.5f, 0.5f, 3f);
		// The floor is the only solid collider without a body, so it is where the ball comes to
		// rest.
		Box("floor", 0f, -4.5f, 40f, 1f).GetComponent<BoxCollider2D>().isTrigger = false;

		var starsObject = Make("Stars");
		starsObject.AddComponent<AudioSource>();
		var stars = starsObject.AddComponent<Stars>();
		stars.myClip = new AudioClip { name = "star" };
		// Thresholds are beams - 2, beams - 1 and beams: 1, 2, 3 on level1 and 2, 3, 4 on level2.
		stars.OneStar = beams - 2;
		stars.TwoStar = beams - 1;
		stars.ThreeStar = beams;
		// Engine.Load sets loadedLevelName before calling the builder, so this is the scene being
		// built.
		stars.level = Application.loadedLevelName;
		stars.liv = "liv";
		stars.lebel = nextNumber;
		stars.ball = run;
		stars.g = Engine.Prefab("gold");
		stars.s = Engine.Prefab("silver");
		stars.b = Engine.Prefab("bronze");
		// ball.Update reads stars every frame, so this link must be set before the first frame.
		run.stars = stars;

		// World (7, 4) is screen (400 + 7 × 48, 240 + 4 × 48) = (736, 432).
		var button = Make("Start_Stop", 7f, 4f);
		var circle = button.AddComponent<CircleCollider2D>();
		circle.radius = 0.6f;
		circle.isTrigger = true;
		button.AddComponent<AudioSource>();
		var gui = button.AddComponent<Gui_Start>();
		gui.myClip = new AudioClip { name = "click" };
		gui.prefab = Marker("point");
		// Start and Stop share the button's place; Stop begins hidden.
		gui.Staart = Make("Start", 7f, 4f);
		gui.Stop = Make("Stop", 7f, 4f);
		gui.Stop.SetActive(false);
		gui.ball = run;
		gui.b = beams;
		gui.level = next;

		Box("Next", 4f, 4f, 1f, 1f).AddComponent<Next>();
		Box("Restart", 2f, 4f, 1f, 1f).AddComponent<RestartL>();
		Box("Music", -7f, 4f, 1f, 1f).AddComponent<Music>().so = Make("music", -7f, 4f);
		var particles = Make("particles");
		particles.AddComponent<ParticleRenderer>();
		particles.AddComponent<Layer>();
		var particles2 = Make("particles2");
		particles2.AddComponent<ParticleRenderer>();
		particles2.AddComponent<Layer2>();
		Make("Screens").AddComponent<Screens>();
		// Only level2 gets the tap marker.
		if (Application.loadedLevelName == "level2")
		{
			var point = Make("Point").AddComponent<Point>();
			point.point = Marker("marker");
			point.ball = run;
		}
	}

	static void Numbers()
	{
		Camera();
		var numbers = Make("Numbers").AddComponent<Numbers>();
		// The four digits stand one unit apart, centred on x 0.
		numbers.ob1 = Make("digit1", -1.5f, 0f);
		numbers.ob2 = Make("digit2", -0.5f, 0f);
		numbers.ob3 = Make("digit3", 0.5f, 0f);
		numbers.ob4 = Make("digit4", 1.5f, 0f);
	}

	static void Demo()
	{
		// The centre is at the origin, so the camera circles it at distance 10.
		Camera().gameObject.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = Make("centre").transform;
		Make("effect").AddComponent<CFX_Demo_RandomDir>();
	}
}
