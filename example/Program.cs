// The host: plays the Unity engine's part on the stand-in in stubs/UnityEngine.
// It builds each level's objects in code and plays one frame a line of standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Last printed state of each object; Frame prints only changes and spots objects gone from the
	/// scene, and a null value, as Touch stores, makes the next line read "appeared at".
	/// </summary>
	static Dictionary<GameObject, string> shown = new Dictionary<GameObject, string> ();

	public static void Main (string[] args)
	{
		Load (args.Length > 0 ? int.Parse (args[0]) : 0);
		string line;
		while (!Application.quit && (line = Console.ReadLine ()) != null)
			Frame (line);
	}

	public static void Load (int level)
	{
		Console.WriteLine ("level " + level);
		// Clearing shown along with the scene means old objects print no "destroyed" line and
		// every new one prints "appeared at".
		GameObject.scene.Clear ();
		shown.Clear ();
		Application.loadedLevel = level;
		// Level 0 is only the start menu, so it returns before any ground or player exist.
		var menu = new GameObject ("Menu").AddComponent<world_Menu> ();
		menu.startMenu = level == 0;
		menu.finalMenu = level == 2;
		if (level == 0)
			return;
		var ground = new GameObject ("Ground") { tag = "Ground", layer = 8 };
		ground.transform.position = new Vector3 (0, -0.5f);
		var player = new GameObject ("Player") { tag = "Player" };
		var anim = player.AddComponent<Animator> ();
		// Only bit 8 is set (256), so ground checks skip layer-0 objects such as the player's own
		// collider.
		var mask = new LayerMask { value = 1 << ground.layer };
		if (level == 1) {
			ground.AddComponent<Collider> ().size = new Vector3 (1000, 1, 10);
			player.AddComponent<Collider> ();
			player.AddComponent<Rigidbody> ();
			var mov = player.AddComponent<player_mov> ();
			mov.maxSpeed = 5;
			mov.jumpSpeed = 500;
			mov.anim = anim;
			mov.whatIsGround = mask;
			// The check point is the player itself: standing at y = 0 it is 0.5 from Ground's
			// centre at -0.5, within the collider's half-height of 0.5 plus any radius.
			mov.groundCheck = player.transform;
			player.AddComponent<player_collision> ().menu = menu;
			var look = player.AddComponent<player_visualchange> ();
			// Fields are filled by name: one with an uppercase letter gets an off-scene prefab to
			// clone, and an all-lowercase one gets an in-scene child that moves with the player.
			foreach (var f in typeof (player_visualchange).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				f.SetValue (look, f.Name.Any (char.IsUpper) ? Prefab (f.Name) : new GameObject (f.Name) { transform = { parent = player.transform } });
			new GameObject ("Camera").AddComponent<camera_move> ().player = player.transform;
			var background = new GameObject ("Background");
			background.AddComponent<Collider> ().isTrigger = true;
			var tiles = background.AddComponent<BG_mov> ();
			tiles.player = mov;
			// Tile i sits at x = i*20 - 40 and z = 5, so the tiles start at -20, 0, 20 and 40.
			tiles.tile1 = Tile (1);
			tiles.tile2 = Tile (2);
			tiles.tile3 = Tile (3);
			tiles.tile4 = Tile (4);
			var shop = new GameObject ("Shop").AddComponent<shopkeeper_inventory> ();
			shop.visual = look;
			shop.number = 2;
			string[] goods = { "lolipop", "hair", "clothes", "boots" };
			// Fields cost1..cost4, name1..name4 and name1Sold..name4Sold are set by name, with
			// item i costing i; a missing field makes Set throw.
			for (int i = 1; i <= 4; i++) {
				Set (shop, "cost" + i, i);
				Set (shop, "name" + i, new Texture2D { name = goods[i - 1] });
				Set (shop, "name" + i + "Sold", new Texture2D { name = goods[i - 1] + " sold" });
			}
			var bunny = new GameObject ("Bunny") { tag = "Bunnies" };
			bunny.transform.position = new Vector3 (10, 0);
			bunny.AddComponent<Rigidbody> ();
			bunny.AddComponent<enemies_movement> ().maxSpeed = 2;
		} else {
			// Any level other than 0 or 1 gets the 2D components and the movement script.
			ground.AddComponent<Collider2D> ().size = new Vector3 (1000, 1, 10);
			player.AddComponent<Collider2D> ();
			player.AddComponent<Rigidbody2D> ();
			var mov = player.AddComponent<movement> ();
			mov.anim = anim;
			mov.whatIsGround = mask;
			mov.groundCheck = player.transform;
		}
		// These go out only after the level is wired, and Awake reaches every object before any
		// Start.
		Send ("Awake");
		Send ("Start");
	}

	public static void Frame (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A lone integer runs that many idle frames, so "10" is ten steps with no keys held; any
		// other line, even an empty one, is one frame.
		int frames = words.Length == 1 && int.TryParse (words[0], out int n) ? n : 1;
		for (int i = 0; i < frames; i++)
			Step (words);
		foreach (var d in GUI.drawn)
			Console.WriteLine (d);
		foreach (var g in shown.Keys.Except (GameObject.scene).ToList ()) {
			Console.WriteLine (g.name + " destroyed");
			shown.Remove (g);
		}
		foreach (var g in GameObject.scene) {
			var scale = g.transform.localScale;
			// For example, an object at (3, 0, 0) with localScale.z = -1 has the state "(3, 0, 0)
			// turned", and it is printed only when it differs from the last printed state.
			var state = g.transform.position + (scale.x < 0 || scale.y < 0 || scale.z < 0 ? " turned" : "");
			if (!shown.TryGetValue (g, out var old) || old != state)
				Console.WriteLine (g.name + (old == null ? " appeared at " : " at ") + state);
			shown[g] = state;
		}
	}

	public static GameObject Find (string name) => GameObject.scene.Find (g => g.name == name);

	static void Step (string[] words)
	{
		Input.horizontal = words.Contains ("left") ? -1 : words.Contains ("right") ? 1 : 0;
		Input.keyDown = words.Contains ("jump") ? KeyCode.Space : null;
		int c = Array.IndexOf (words, "click");
		Input.click = c < 0 ? null : new Vector2 (float.Parse (words[c + 1]), float.Parse (words[c + 2]));
		GUI.drawn.Clear ();
		GUI.tooltip = "";
		// The order is FixedUpdate, physics, contacts, Update, then OnGUI, as in Unity's frame; a
		// requested level loads only after OnGUI, so the whole frame runs on the old level.
		Send ("FixedUpdate");
		Physics.Simulate (Time.fixedDeltaTime);
		// Three-word lines such as "hit Player Bunny" name two objects, which Touch finds or
		// creates.
		if (words.Length == 3 && words[0] is "hit" or "enter" or "leave")
			Contact (words[0], Touch (words[1], words[0]), Touch (words[2], words[0]));
		Send ("Update");
		Send ("OnGUI");
		if (Application.levelToLoad is int level) {
			Application.levelToLoad = null;
			Load (level);
		}
	}

	static void Contact (string kind, GameObject a, GameObject b)
	{
		// The first object's collider picks 2D or 3D messages, and an object with no collider gets
		// the 3D ones.
		string flat = a.collider is Collider2D ? "2D" : "";
		if (kind == "hit") {
			a.SendMessage ("OnCollisionEnter" + flat, Collide (b, flat));
			b.SendMessage ("OnCollisionEnter" + flat, Collide (a, flat));
		} else {
			string message = (kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit") + flat;
			a.SendMessage (message, b.collider);
			b.SendMessage (message, a.collider);
		}
	}

	static Collision Collide (GameObject other, string flat) => flat == "" ? new Collision { gameObject = other } : new Collision2D { gameObject = other };

	static GameObject Touch (string name, string kind)
	{
		var g = Find (name);
		if (g == null) {
			// A made-up object's tag equals its name so tag checks match, and its collider is a
			// trigger only for "enter".
			g = new GameObject (name) { tag = name };
			var c = Application.loadedLevel == 2 ? g.AddComponent<Collider2D> () : g.AddComponent<Collider> ();
			c.isTrigger = kind == "enter";
			shown[g] = null;
		}
		return g;
	}

	static GameObject Prefab (string name)
	{
		var prefab = new GameObject (name);
		// Out of the scene, it is never updated, printed or found by name, yet it can still be
		// cloned.
		GameObject.scene.Remove (prefab);
		return prefab;
	}

	static GameObject Tile (int i)
	{
		var tile = new GameObject ("tile" + i);
		tile.transform.position = new Vector3 (i * 20 - 40, 0, 5);
		return tile;
	}

	static void Set (object o, string field, object value) => o.GetType ().GetField (field).SetValue (o, value);

	static void Send (string message)
	{
		// The array is a snapshot, so scripts may create or destroy objects mid-pass; objects
		// created during the pass miss this message.
		foreach (var g in GameObject.scene.ToArray ())
			g.SendMessage (message, null);
	}
}
