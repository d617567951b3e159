// The host: plays the engine's part. It starts the game at the menu (or the scene named on the
// command line), then reads one command a line from standard input and runs frames between them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Runs until standard input ends, when ReadLine returns null, or until Execute returns false
	/// on "quit" or on a quit the game requests; it returns 0 in every case.
	/// </summary>
	public static int Main(string[] args)
	{
		// Progress and settings are kept in the user's settings folder, as a desktop build keeps them.
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "space-flight-game");
		// The folder must exist before the prefs file can be written, and CreateDirectory does
		// nothing when it is already there.
		Directory.CreateDirectory(folder);
		// The file is set before Start runs the first frame, so the first scene's scripts already
		// read and write this file.
		PlayerPrefs.File = Path.Combine(folder, "playerprefs.txt");
		// With no argument the game opens at "mymenu", one of the names Scenes.Register maps to a
		// builder.
		Host.Start(args.Length > 0 ? args[0] : "mymenu");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Host.Execute(line)) break;
		return 0;
	}
}

public static class Host
{
	/// <summary>
	/// Every message, error and Show report goes through this writer.
	/// </summary>
	public static TextWriter Out = Console.Out;
	/// <summary>
	/// Touch ids begun by "press", used as a stack: "release" ends the newest one, and the count
	/// also places each new touch 60 pixels lower.
	/// </summary>
	static readonly List<int> heldFingers = new List<int>();
	/// <summary>
	/// Touch id of the joystick finger, or -1 while no finger is on the stick.
	/// </summary>
	static int stickFinger = -1;

	public static void Start(string scene)
	{
		// Lifts every finger still held, so a restarted game begins with no touches down.
		foreach (int finger in heldFingers.Append(stickFinger)) Input.EndTouch(finger);
		heldFingers.Clear();
		stickFinger = -1;
		Scenes.Register();
		Engine.LoadScene(scene);
		// Gives the loaded scene its first frame, so its screen is drawn before the first command
		// is read.
		Engine.Step();
	}

	/// <summary>Runs one command; false once the game has quit.</summary>
	public static bool Execute(string line)
	{
		// A null separator splits on any whitespace and empty entries are dropped, so "tap   Fire"
		// gives the two words "tap" and "Fire".
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped, and reading goes on.
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		// The rest of the line is joined with single spaces, so "click New Game" gives the
		// argument "New Game".
		string arg = w.Length > 1 ? string.Join(" ", w.Skip(1)) : "";
		// The load count before the command shows afterwards whether the command loaded a scene.
		int loads = Engine.SceneLoads;
		switch (w[0])
		{
			case "tap":
				if (CallButton(arg)) Engine.Step();
				break;
			case "press":
				// The held touch goes at x = width - 80 and y = 80 + 60 per finger already held,
				// so a second held finger lands at y 140; it stays down until "release".
				heldFingers.Add(Input.BeginTouch(new Vector2(Screen.width - 80, 80 + 60 * heldFingers.Count)));
				if (CallButton(arg)) Engine.Step();
				break;
			case "release":
				// The method is called first, and the newest finger is lifted even when no method
				// was found; a frame runs only for a found method.
				bool found = CallButton(arg);
				if (heldFingers.Count > 0)
				{
					Input.EndTouch(heldFingers[heldFingers.Count - 1]);
					heldFingers.RemoveAt(heldFingers.Count - 1);
				}
				if (found) Engine.Step();
				break;
			case "click":
				// A drawn button matches the argument as it is or in square brackets, so "click
				// Back" finds "Back" and "[Back]".
				if (!GUI.Drawn.Any(r => r.kind == "button" && (r.content == arg || r.content == "[" + arg + "]")))
					Out.WriteLine("no button '" + arg + "' on the screen");
				else
				{
					GUI.Click(arg);
					Engine.Step();
				}
				break;
			case "key":
				// The key name is matched without regard to case.
				if (Enum.TryParse(arg, true, out KeyCode key))
				{
					Input.PressKey(key);
					Engine.Step();
				}
				else Out.WriteLine("unknown key " + arg);
				break;
			case "stick":
				Stick(w);
				break;
			case "tilt":
				// Missing components read as 0; no frame runs, so the tilt takes effect at the
				// next command that steps.
				Input.acceleration = new Vector3(F(w, 1), F(w, 2), F(w, 3));
				break;
			case "slide":
				// Takes the first active object with that name that has a Slider; FirstOrDefault(s
				// => s) uses the object truth test to skip those without one.
				Slider slider = Engine.LiveObjects().Where(g => g.name == w[1] && g.activeInHierarchy).Select(g => g.GetComponent<Slider>()).FirstOrDefault(s => s);
				if (slider) { slider.value = F(w, 2); Engine.Step(); }
				else Out.WriteLine("no slider " + w[1]);
				break;
			case "run":
				// A missing argument runs Engine.Run with 0.
				Engine.Run(F(w, 1));
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				Out.WriteLine("unknown command " + w[0]);
				break;
		}
		// A scene that a command loaded gets its first frame, so its screen is drawn.
		if (Engine.SceneLoads != loads && !Engine.QuitRequested) Engine.Step();
		// A scene the build lacks is reported once, then cleared so later commands do not repeat
		// it.
		if (Engine.MissingScene != null)
		{
			Out.WriteLine("scene '" + Engine.MissingScene + "' is not part of this build");
			Engine.MissingScene = null;
		}
		if (Engine.QuitRequested)
		{
			Out.WriteLine("Application.Quit: the game stops");
			return false;
		}
		return true;
	}

	/// <summary>
	/// Reads word i with the invariant culture, so "0.5" parses the same in every locale; a missing
	/// word gives 0.
	/// </summary>
	static float F(string[] w, int i) => w.Length > i ? float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture) : 0f;

	/// <summary>A UI button: calls that public method on the first active script in the scene that has it.</summary>
	static bool CallButton(string method)
	{
		// Scripts are searched in LiveObjects order and the first match wins, so a method name
		// that two scripts share reaches only one of them.
		foreach (GameObject g in Engine.LiveObjects().Where(g => g.activeInHierarchy).ToList())
			foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour>())
			{
				// Only enabled scripts count, and only their public instance methods that take no
				// parameters.
				MethodInfo mi = m.enabled ? m.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) : null;
				if (mi == null) continue;
				mi.Invoke(m, null);
				return true;
			}
		Out.WriteLine("no button for " + method + " in this scene");
		return false;
	}

	static void Stick(string[] w)
	{
		EasyJoystick stick = (EasyJoystick)UnityEngine.Object.FindObjectOfType(typeof(EasyJoystick));
		if (!stick) { Out.WriteLine("no joystick here"); return; }
		if (w.Length > 1 && w[1] == "off")
		{
			if (stickFinger >= 0) Input.EndTouch(stickFinger);
			stickFinger = -1;
		}
		else
		{
			// The touch lands at the joystick's offset plus (x, y) times zoneRadius, so "stick 1
			// 0" with a radius of 50 is 50 pixels right of the offset, and no numbers put it at
			// the centre.
			Vector2 pos = stick.JoystickPositionOffset + new Vector2(F(w, 1), F(w, 2)) * stick.zoneRadius;
			// The first command puts a finger down and later ones move the same finger, so the
			// stick is held between commands until "stick off".
			if (stickFinger < 0) stickFinger = Input.BeginTouch(pos);
			else Input.MoveTouch(stickFinger, pos);
		}
		Engine.Step();
	}

	/// <summary>
	/// Quotes the text and writes newlines as \n, so each report item stays on one line.
	/// </summary>
	static string Q(string s) => "\"" + s.Replace("\n", "\\n") + "\"";

	/// <summary>Prints what the screen shows and the state a player cares about.</summary>
	public static void Show()
	{
		Out.WriteLine("=== scene " + Engine.CurrentScene + ", time " + Time.time.ToString("0.00") + (Time.timeScale == 0 ? " (frozen)" : "")
			+ (AudioListener.pause ? ", audio paused" : "") + ", volume " + AudioListener.volume.ToString("0.00"));
		// Texture records print their content without quotes; every other kind is quoted.
		foreach (GUIRecord r in GUI.Drawn) Out.WriteLine("  gui " + r.kind + " " + r.rect + " " + (r.kind == "texture" ? r.content : Q(r.content)));
		foreach (GameObject g in Engine.LiveObjects().Where(g => g.activeInHierarchy))
		{
			Text text = g.GetComponent<Text>();
			Image image = g.GetComponent<Image>();
			Slider slider = g.GetComponent<Slider>();
			// Only objects with a Text or an Image are listed, and a slider's value is added when
			// one is present.
			if (!text && !image) continue;
			Out.WriteLine("  ui " + g.name + (text && text.text != "" ? " " + Q(text.text) : "") + (image && image.sprite ? " [" + image.sprite.name + "]" : "")
				+ (slider ? " value " + slider.value : ""));
		}
		PlayerController player = (PlayerController)UnityEngine.Object.FindObjectOfType(typeof(PlayerController));
		if (player)
		{
			DamageManager dm = player.GetComponent<DamageManager>();
			Transform t = player.transform;
			// Lists the active children whose names end in "Obj", which gives the fighter model
			// being flown, such as XWingObj.
			string model = string.Join(",", Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf && c.name.EndsWith("Obj")).Select(c => c.name));
			WeaponController wc = player.GetComponent<WeaponController>();
			// The current launcher, or none when the controller has no weapons.
			WeaponLauncher wl = wc.WeaponLists.Length > 0 ? wc.WeaponLists[wc.CurrentWeapon] : null;
			Out.WriteLine("  player " + player.name + " " + model + " HP " + dm.HP + "/" + dm.HPmax + " speed " + player.GetComponent<Rigidbody>().velocity.magnitude.ToString("0.0")
				+ " position " + t.position + " heading " + t.forward + " camera " + FlightView.indexCamera
				+ (wl ? " weapon " + wl.name + " ammo " + wl.Ammo : ""));
			// The four Enemy or Hole objects nearest the player.
			foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy").Concat(GameObject.FindGameObjectsWithTag("Hole"))
				.OrderBy(e => Vector3.Distance(e.transform.position, t.position)).Take(4))
			{
				// Turning the offset by the inverse of the player's rotation gives x right, y up,
				// z ahead; a target 100 straight ahead prints (0, 0, 100).
				Vector3 local = Quaternion.Inverse(t.rotation) * (e.transform.position - t.position);
				Out.WriteLine("  target " + e.name + " distance " + local.magnitude.ToString("0") + " right/up/ahead " + local);
			}
		}
		GameUI hud = (GameUI)UnityEngine.Object.FindObjectOfType(typeof(GameUI));
		GameManager game = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
		if (hud) Out.WriteLine("  GameUI.Mode " + hud.Mode + " victory " + GameUI.victory);
		if (game) Out.WriteLine("  GameManager level " + MenuStart.game_lv + " pass_cnt " + GameManager.game_pass_cnt + " target_type " + GameManager.target_type
			+ " weapon_lock " + GameManager.weapon_lock + " score " + game.Score + " killed " + game.Killed + " fail_cnt " + GameManager.game_fail_cnt
			+ " inTheDeathStar " + GameManager.inTheDeathStar);
		Out.WriteLine("  MenuStart game_lv " + MenuStart.game_lv + " pass " + MenuStart.pass0_lv + "/" + MenuStart.pass_lv + "/" + MenuStart.pass2_lv + "/" + MenuStart.pass3_lv
			+ " fighter " + MenuStart.fighter_type + " diffcult " + MenuStart.diffcult + " gold " + MenuStart.game_score + " ctype " + MenuStart.isctype1
			+ " sen " + MenuStart.control_sen + " volume " + MenuStart.Effect_Volume + " laser_style " + MenuStart.laser_style);
		Out.WriteLine("  PlayerPrefs " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}
}
