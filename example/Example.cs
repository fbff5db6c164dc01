// The engine's part, and no more: lays out the level and the menu as the editor placed them, then ticks the
// scripts of src/ frame by frame and tells them of touches and contacts.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Builds a scene by hand and runs it. Main reads taps from the command line. Menu or Level first
/// calls Load, which clears the scene and resets the static frame, Time, Input and Application
/// state, and then creates GameObjects and fills in the scripts' fields. Play turns tap frames into
/// at most one touch per frame and calls Frame until a script asks for a level, a quit or a URL.
/// Frame sends Start and Update to scripts by reflection and moves each Rigidbody2D; Move and
/// Contact deliver enter messages to newly touching boxes. Because started and contacts are static,
/// Load must run before a scene's first frame.
/// </summary>
public static class Example
{
	public const float Step = 0.02f;
	public static GameObject Player, Cam;
	public static GUIText ScoreText;
	static int frame;
	static string lastScore;
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	static HashSet<(Rigidbody2D, Collider2D)> contacts = new HashSet<(Rigidbody2D, Collider2D)>();

	// dotnet run --project example -- level F1 F2 ...   or   -- menu X,Y ...
	public static void Main(string[] args)
	{
		// Only an exact first argument of menu builds the menu; any other first argument, or none,
		// plays the level, and with no arguments frames is empty and no tap comes.
		bool menu = args.Length > 0 && args[0] == "menu";
		int[] frames = new int[Math.Max(args.Length - 1, 0)];
		Vector2[] points = new Vector2[frames.Length];
		for(int i = 0; i < frames.Length; i++)
		{
			string[] tap = args[i + 1].Split(',');
			// Menu taps fall on frames 10, 20, 30 and so on, so each ends before the next begins;
			// level taps give their own frame and keep position 0,0. For menu 240,400 240,300 this
			// gives frames {10, 20} and points {(240,400), (240,300)}.
			frames[i] = menu ? 10 * (i + 1) : int.Parse(tap[0]);
			if(menu) points[i] = new Vector2(float.Parse(tap[0]), float.Parse(tap[1]));
		}
		if(menu) Menu(); else Level();
		int end = Play(frames, points);
		Console.WriteLine("frame " + end + ": " + Where(Player) + ", camera " + Where(Cam) + (ScoreText == null ? "" : ", score text \"" + ScoreText.text + "\""));
	}

	static string Where(GameObject o)
	{
		return o.name + " at " + o.transform.position.x + "," + o.transform.position.y;
	}

	// A single tap at each frame: the touch begins on that frame and ends on the next.
	public static int Play(int[] frames, Vector2[] points)
	{
		// Runs at most 1000 frames; a run with no request returns 1000, the same as a request on
		// frame 1000.
		for(int f = 1; f <= 1000; f++)
		{
			int began = Array.IndexOf(frames, f), ended = Array.IndexOf(frames, f - 1);
			Touch[] touches = new Touch[0];
			if(ended >= 0) touches = new[] { new Touch { phase = TouchPhase.Ended, position = points[ended] } };
			// When taps fall on consecutive frames, this Began replaces the previous tap's Ended,
			// so a frame never carries more than one touch.
			if(began >= 0) touches = new[] { new Touch { phase = TouchPhase.Began, position = points[began] } };
			if(Frame(touches)) return f;
		}
		return 1000;
	}

	// One frame: Start once, then Update, to each enabled script; then the bodies move and touch. True when a
	// script asked to load a level, to quit or to open a URL.
	public static bool Frame(params Touch[] touches)
	{
		frame++;
		Time.time += Step;
		Input.touches = touches;
		// The array is taken once, so scripts added during this frame wait for the next. Scripts
		// run in scene order, then in the order they were added, so in Level the camera's
		// LevelStart runs before the Player's scripts. Start comes on the first frame a script is
		// enabled, followed by Update in the same frame.
		foreach(MonoBehaviour s in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			if(s.enabled && started.Add(s)) Send(s, "Start", null, "");
			if(s.enabled) Send(s, "Update", null, "");
		}
		// Cleared after the scripts, so a key set before Frame counts for that one frame only.
		Input.keyDown = KeyCode.None;
		// Bodies move after every Update, so a velocity a script sets this frame gets one gravity
		// step before the frame ends.
		foreach(Rigidbody2D body in Object.FindObjectsOfType(typeof(Rigidbody2D))) Move(body);
		if(ScoreText != null && ScoreText.text != lastScore) Console.WriteLine("frame " + frame + ": score text \"" + (lastScore = ScoreText.text) + "\"");
		// Only one request is printed: LoadLevel first, then Quit, then OpenURL. Only Load clears
		// these flags, so once one is set every later Frame returns true.
		string asked = Application.isLoadingLevel ? "LoadLevel " + Application.loadedLevel : Application.quitCalled ? "Quit" : Application.openedURL != null ? "OpenURL " + Application.openedURL : null;
		if(asked != null) Console.WriteLine("frame " + frame + ": " + asked);
		return asked != null;
	}

	// Gravity, the ground holding the body, and a message to both sides when two boxes first touch.
	static void Move(Rigidbody2D body)
	{
		// The cast needs the body's first Collider2D to be a BoxCollider2D; Make gives the player
		// one.
		BoxCollider2D box = (BoxCollider2D)body.collider2D;
		// Each frame takes 9.81 * 0.02 = 0.1962 off the vertical speed before the move.
		body.velocity.y -= 9.81f * Step;
		body.transform.Translate(body.velocity.x * Step, body.velocity.y * Step, 0);
		foreach(BoxCollider2D other in Object.FindObjectsOfType(typeof(BoxCollider2D)))
		{
			Vector3 p = box.transform.position, q = other.transform.position;
			float reach = (box.size.y + other.size.y) / 2;
			// Boxes overlap when their centre distances are within half their summed sizes. The
			// 0.001 margin keeps a body set exactly reach above the ground counted as touching. A
			// pair that separates leaves contacts, so its next touch sends enter messages again.
			if(other == box || Math.Abs(p.x - q.x) > (box.size.x + other.size.x) / 2 || Math.Abs(p.y - q.y) > reach + 0.001f)
			{
				contacts.Remove((body, other));
				continue;
			}
			// Only a body not moving up is held, set so that its bottom meets the ground's top.
			// For the player, 1 high, on the ground at y -5.5, also 1 high, reach is 1 and the
			// player sits at -4.5.
			if(other.tag == "Ground" && body.velocity.y <= 0)
			{
				body.transform.position = new Vector3(p.x, q.y + reach, p.z);
				body.velocity.y = 0;
			}
			// Add succeeds only on the first frame of a touch, so enter messages go once per
			// touch, to both sides.
			if(contacts.Add((body, other)))
			{
				Contact(box, other);
				Contact(other, box);
			}
		}
	}

	static void Contact(Collider2D to, Collider2D from)
	{
		// If either side is a trigger, both sides get OnTriggerEnter2D with the other Collider2D;
		// otherwise each gets OnCollisionEnter2D with a Collision2D naming the other's GameObject.
		bool trigger = to.isTrigger || from.isTrigger;
		foreach(MonoBehaviour s in Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			// Every script on the receiving GameObject gets the message; the other's name is added
			// only to the printed line.
			if(s.gameObject == to.gameObject) Send(s, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? from : new Collision2D { gameObject = from.gameObject }, " " + from.gameObject.name);
		}
	}

	// Messages go by name, as the engine sends them; each but the frame's Update is printed.
	static void Send(MonoBehaviour s, string message, object arg, string other)
	{
		// GetMethod with only a name finds public methods, so only a public message method is
		// called; a script without one is skipped quietly.
		System.Reflection.MethodInfo method = s.GetType().GetMethod(message);
		if(method == null) return;
		if(message != "Update") Console.WriteLine("frame " + frame + ": " + s.gameObject.name + " " + s.GetType().Name + "." + message + other);
		// Start and Update are invoked with no arguments, contact messages with their single
		// argument.
		method.Invoke(s, arg == null ? null : new[] { arg });
	}

	// Unity reports the scene now loaded as loadedLevel.
	static void Load(int level)
	{
		// Clears every GameObject and its components, so a scene loaded twice starts empty; the
		// resets below matter because this state is static and outlives the scene.
		foreach(Object o in Object.FindObjectsOfType(typeof(GameObject))) Object.Destroy(o);
		Time.deltaTime = Step;
		Time.time = frame = 0;
		Input.keyDown = KeyCode.None;
		Application.loadedLevel = level;
		Application.isLoadingLevel = Application.quitCalled = false;
		Application.openedURL = lastScore = null;
		ScoreText = null;
		started.Clear();
		contacts.Clear();
		// Tagged MainCamera so that Camera.main finds it, placed at 0,0 and given no collider by
		// its zero width.
		Cam = Make("Main Camera", "MainCamera", 0, 0, 0, 0, false);
		Cam.AddComponent<Camera>();
	}

	static GameObject Make(string name, string tag, float x, float y, float width, float height, bool isTrigger)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, 0);
		// Only a positive width adds a BoxCollider2D, so objects made with size 0 are never
		// reached by Move or Physics2D.OverlapPoint.
		if(width > 0)
		{
			BoxCollider2D box = o.AddComponent<BoxCollider2D>();
			box.size = new Vector2(width, height);
			box.isTrigger = isTrigger;
		}
		return o;
	}

	// Level 1: the ground's top is at y -5 and the player runs right along it from x 0.
	public static void Level()
	{
		Load(1);
		Player = Make("Player", "Player", 0, -4.5f, 0.5f, 1, false);
		GameObject back = Make("Background", "Untagged", 0, 0, 0, 0, false);
		back.AddComponent<MoveBack>().Speed = 0.5f;
		// Centred at x 25, 60 wide and 1 high, the ground spans x -5 to 55 with its top at y -5.
		Make("Ground", "Ground", 25, -5.5f, 60, 1, false);
		Player.AddComponent<Rigidbody2D>();
		Player.AddComponent<Animator>();
		Character character = Player.AddComponent<Character>();
		character.speed = 3;
		character.JumpDistance = 5;
		character.rateJump = 0.5f;
		character.CameraLimit = 28;
		character.cam = Cam;
		character.Player = Player;
		character.MoveBack = back;
		character.JumpSound = Player.AddComponent<AudioSource>();
		ScoreText = new GameObject("Score Text").AddComponent<GUIText>();
		Player.AddComponent<Score>().ScoreText = ScoreText;
		Player.AddComponent<UPBridge>();
		Player.AddComponent<StopCharacter>();
		Cam.AddComponent<LevelStart>().Player = Player;
		GameObject complete = new GameObject("Level Complete"), failed = new GameObject("Level Failed");
		LevelComplete next = complete.AddComponent<LevelComplete>();
		next.Level = 2;
		// Disabled here, so these get Start only on the frame a script enables them.
		next.enabled = false;
		LevelFaileds again = failed.AddComponent<LevelFaileds>();
		again.Level = 1;
		again.enabled = false;
		Coin("Coin 1", 4);
		GameObject teleport = new GameObject("Teleport");
		teleport.AddComponent<Animator>().enabled = false;
		// Trigger boxes 0.5 by 1 at y -4.5 span y -5 to -4, the player's own band, so the player
		// reaches each one as it passes that x.
		TeleportGo go = Make("Teleport Go", "Untagged", 7, -4.5f, 0.5f, 1, true).AddComponent<TeleportGo>();
		go.Teleport = teleport;
		go.Player = Player;
		Make("Teleport Stop", "Untagged", 9, -4.5f, 0.5f, 1, true).AddComponent<TeleportStop>().Teleport = teleport;
		// A 0.5 square at y -4.75 spans y -5 to -4.5, resting on the ground's top.
		GameObject needle = Make("Needle", "Untagged", 15, -4.75f, 0.5f, 0.5f, true);
		needle.AddComponent<LevelFailed>().LevelFailedScript = failed;
		needle.AddComponent<Needle>().Player = Player;
		Coin("Coin 2", 19);
		GameObject cube = new GameObject("Cube");
		cube.AddComponent<Stop>().Player = Player;
		Make("Trig", "Untagged", 21, -4.5f, 0.5f, 1, true).AddComponent<Trig>().Cube = cube;
		// Not a trigger, so this box and the player get OnCollisionEnter2D rather than
		// OnTriggerEnter2D.
		Make("Trigger Collider", "Untagged", 23, -4.85f, 0.3f, 0.3f, false).AddComponent<TriggerCollider>().Player = Player;
		// Spans y -5 to -4.8 and carries only its UpBridge tag, with no script.
		Make("Up Bridge", "UpBridge", 26, -4.9f, 0.1f, 0.2f, false);
		Make("Level End", "Untagged", 30, -4.5f, 0.5f, 1, true).AddComponent<LevelEnd>().LevelComplet = complete;
		Make("Trigger", "Untagged", 32, -4.5f, 0.5f, 1, true).AddComponent<trigger>().OtherScript = Player;
	}

	static void Coin(string name, float x)
	{
		// A 0.3 trigger box spanning y -4.65 to -4.35, inside the player's band; golden.a is the
		// coin's own GameObject.
		GameObject coin = Make(name, "Untagged", x, -4.5f, 0.3f, 0.3f, true);
		Golden golden = coin.AddComponent<Golden>();
		golden.NumberScore = 10;
		golden.a = coin;
		golden.Player = Player;
		golden.Sound = coin.AddComponent<AudioSource>();
	}

	// Level 0: screen points are world points, the camera standing at 0,0.
	public static void Menu()
	{
		Load(0);
		Application.platform = RuntimePlatform.Android;
		Cam.AddComponent<NewBehaviourScript>();
		// Play spans x 160 to 320 and y 370 to 430, and More spans x 160 to 320 and y 270 to 330;
		// with the camera at 0,0, a touch at 240,400 lands on Play.
		Make("Play", "PlayButton", 240, 400, 160, 60, false);
		Make("More", "MoreButton", 240, 300, 160, 60, false);
		GameObject buttons = new GameObject("Buttons");
		TouchButton touch = buttons.AddComponent<TouchButton>();
		touch.level = 1;
		touch.Sound = buttons.AddComponent<AudioSource>();
		touch.Button1 = Sprite("Button1", true);
		touch.Button2 = Sprite("Button2", false);
		touch.Button3 = Sprite("Button3", true);
		touch.Button4 = Sprite("Button4", false);
		GameObject start = new GameObject("Start"), quit = new GameObject("Quit"), more = new GameObject("More Games");
		// Start's inset covers x 40 to 140 and y 100 to 140, Quit's x 40 to 140 and y 40 to 80,
		// and More Games' x 340 to 440 and y 40 to 80.
		start.AddComponent<GUITexture>().pixelInset = new Rect(40, 100, 100, 40);
		start.AddComponent<MenuTouch>().Level = 1;
		quit.AddComponent<GUITexture>().pixelInset = new Rect(40, 40, 100, 40);
		quit.AddComponent<OuitApplication>();
		more.AddComponent<GUITexture>().pixelInset = new Rect(340, 40, 100, 40);
		more.AddComponent<TouchMore>();
		Player = new GameObject("Menu Character");
		Player.transform.position = new Vector3(-0.67f, 0, 0);
		CharacterGoMenu walk = Player.AddComponent<CharacterGoMenu>();
		walk.speed = 0.5f;
		walk.Character = Player;
	}

	static GameObject Sprite(string name, bool shown)
	{
		GameObject o = new GameObject(name);
		// Each sprite is only a Renderer whose enabled flag gives whether it is shown.
		o.AddComponent<Renderer>().enabled = shown;
		return o;
	}
}
