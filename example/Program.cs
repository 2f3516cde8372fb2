// The host: plays Unity's part. It builds each level from the game's classes, runs frames, and turns
// typed commands into the player's taps, buttons and keys, printing a status line after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Register();
		// The first argument names the level to build, and with none the lobby "Robby" is built.
		// Register must run before this, because LoadLevel looks the builder up in Engine.levels.
		Application.LoadLevel(args.Length > 0 ? args[0] : "Robby");
		// "wait 0" still runs one frame, so every Start runs and a first status line prints before
		// any input is read.
		Console.WriteLine(Do("wait 0"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.WriteLine(Do(line));
	}

	public static void Register()
	{
		// Each builder runs inside LoadLevel after the scene is cleared. It only creates objects
		// and sets fields, and their Start calls come with the next frame.
		Engine.levels["Robby"] = () =>
		{
			var robby = New<Robby_Script>("Robby");
			robby.text_score = New<UILabel>("text_score");
			robby.gameObject.AddComponent<ADMOB_MAIN>();
		};
		Engine.levels["Game"] = () =>
		{
			var game = New<Game>("Game");
			// Both bird templates are inactive, so they get no frame calls and appear in neither
			// Live nor the status line.
			game.enemy = new[] { Bird(0.05f, 1f), Bird(0.08f, 0.7f) };
			game.maxmon = 2;
			game.regentime = 2;
			game.text_score = New<UILabel>("text_score");
			game.label_score = New<UILabel>("label_score");
			game.label_maxscore = New<UILabel>("label_maxscore");
			game.UI_INGAME = new GameObject("UI_INGAME");
			game.UI_INPAUSE = new GameObject("UI_INPAUSE");
			game.UI_INSCORE = New<Box_Gameover>("UI_INSCORE").gameObject;
			game.gameObject.AddComponent<AudioSource>();
			game.sfx_mon_die1 = new AudioClip { name = "mon_die" };
			game.gameObject.AddComponent<FULLAD_GAME>();
			// The diebox sits at x=5, level with birds placed at x=-5. With both colliders of size
			// 1, they touch once their distance is under one unit.
			var diebox = New<Collider>("diebox").gameObject;
			diebox.tag = "diebox";
			diebox.transform.position = new Vector3(5, 0, 0);
		};
		Engine.levels["TestAD"] = () => New<TestAD>("TestAD");
		Engine.levels["Viewport"] = () =>
		{
			// Camera.main picks this object by its tag, so the viewport camera must be a separate
			// object.
			New<Camera>("Main Camera").gameObject.tag = "MainCamera";
			var viewport = New<Camera>("Viewport Camera").gameObject.AddComponent<UIViewport>();
			viewport.topLeft = New<Transform>("topLeft");
			viewport.topLeft.position = new Vector3(-8, 3, 0);
			viewport.bottomRight = New<Transform>("bottomRight");
			viewport.bottomRight.position = new Vector3(-4, -3, 0);
		};
	}

	// A new object with this component (a Transform is its own).
	static T New<T>(string name) where T : Component, new()
	{
		var o = new GameObject(name);
		// The GameObject constructor already adds a Transform, so New<Transform> returns that one
		// rather than adding a second.
		return o.GetComponent<T>() ?? o.AddComponent<T>();
	}

	// An inactive bird template on the left, in line with the diebox.
	static GameObject Bird(float speed, float jumptime)
	{
		var bird = New<Enemy_Script_bird>("bird");
		bird.speed = speed;
		bird.jumptime = jumptime;
		bird.addpower = 200;
		bird.gameObject.AddComponent<Rigidbody>();
		bird.gameObject.AddComponent<Collider>();
		bird.transform.position = new Vector3(-5, 0, 0);
		bird.gameObject.SetActive(false);
		return bird.gameObject;
	}

	/// <summary>
	/// Only active objects count, so templates are skipped, and results keep scene order.
	/// </summary>
	public static List<T> Live<T>() where T : Component =>
		Engine.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();

	// One command, then one frame (SECONDS' worth for wait); an unknown command or a tap with no bird
	// changes nothing.
	public static string Do(string line)
	{
		// The appended "" lets word[1] exist for a bare "wait". TryParse then fails and seconds
		// stays 0.
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
		float seconds = 0;
		// The bird is chosen before the command runs: the first active one in scene order.
		var bird = Live<Enemy_Script_bird>().FirstOrDefault();
		if (word[0] == "wait") float.TryParse(word[1], out seconds);
		else if (word[0] == "back") Engine.keys.Add(KeyCode.Escape);
		else if (word[0] == "tap" && bird != null)
		{
			bird.gameObject.SendMessage("hitted");
			Send("sfx_mon_die");
		}
		else if ("play pause resume restart main".Split().Contains(word[0])) Send(word[0] == "play" ? "togame" : "btn_" + word[0]);
		else return Status();
		// Frames are counted in real seconds, ignoring timeScale. For example, "wait 2.1" at 0.02
		// is 105 frames, and anything under half a frame still gives 1.
		for (int frames = Math.Max(1, (int)Math.Round(seconds / Engine.frameTime)); frames > 0; frames--)
		{
			Engine.Frame();
			// A key from "back" is seen only in the first frame of the command.
			Engine.keys.Clear();
		}
		return Status();
	}

	static void Send(string message)
	{
		// A copy is iterated because handlers can change Engine.objects while messages go out, as
		// LoadLevel and Instantiate do.
		foreach (var o in Engine.objects.ToList())
			if (o.activeSelf) o.SendMessage(message);
	}

	/// <summary>
	/// The line shows the level, the state, each active label's text, the active UI_ panels, each
	/// live bird's x to two decimals, and any viewport's rect and size.
	/// </summary>
	public static string Status() => Engine.level + " state=" + Game.game_state
		+ string.Concat(Live<UILabel>().Select(l => " " + l.gameObject.name + "=" + l.text))
		+ " panels=" + string.Join(",", Engine.objects.Where(o => o.activeSelf && o.name.StartsWith("UI_")).Select(o => o.name))
		+ " birds=" + string.Join(",", Live<Enemy_Script_bird>().Select(b => b.transform.position.x.ToString("0.00")))
		+ string.Concat(Live<UIViewport>().Select(v => " view=" + v.camera.rect + " size=" + v.camera.orthographicSize))
		+ (Engine.quit ? " quit" : "");
}
