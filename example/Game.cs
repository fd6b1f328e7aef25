// The engine's part, and no more: builds in code the scene the scripts in src/ were written for,
// runs its frames, and turns typed commands into clicks and trigger entries.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds one scene in code and drives it from text; player is set by Build and read by every
/// command and status line, so Build must run before Run.
/// </summary>
public static class Game {
	public static GameObject player;

	static void Main () {
		Build();
		Run(Console.In);
	}

	/// <summary>
	/// Searches every object made since the last reset, inactive and destroyed ones included, and
	/// returns the first with that exact name, or null.
	/// </summary>
	public static GameObject Find (string name) {
		return Engine.objects.Find(o => o.name == name);
	}

	/// <summary>
	/// The parent is set before the position so the world x and z become an offset from the parent:
	/// CollisionPoint, made at z 55 under Altars at z 50, sits at local z 5.
	/// </summary>
	static GameObject Make (string name, GameObject parent, float x, float z) {
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	/// <summary>
	/// Renderers start shown, so this makes the object invisible; built before any frame, the
	/// change prints nothing.
	/// </summary>
	static GameObject Hidden (GameObject o) {
		o.AddComponent<Renderer>().enabled = false;
		return o;
	}

	static Texture2D Picture (string name, int width, int height) {
		return new Texture2D(width, height) { name = name };
	}

	public static void Build () {
		// Reset empties the static object list and frame count, so a second Build, as each test
		// makes, starts from nothing.
		Engine.Reset();
		GameObject lightWorld = Make("LightWorld", null, 0, 0);
		GameObject darkWorld = Make("DarkWorld", null, 0, 0);
		GameObject greyWorld = Make("GreyWorld", null, 0, 0);
		// Children of these two worlds are inactive in the hierarchy, so their scripts neither
		// Start nor Update until a script switches the world on.
		darkWorld.SetActive(false);
		greyWorld.SetActive(false);

		player = Make("Player", null, 0, 0);
		PlayerScript p = player.AddComponent<PlayerScript>();
		player.AddComponent<CharacterController>();
		AudioSource footsteps = player.AddComponent<AudioSource>();
		footsteps.clip = new AudioClip { name = "footsteps" };
		footsteps.enabled = false;
		Hidden(Make("Blinder", player, 0, 0));
		p.darkWorldSpawn = new Vector3(0, 0, 100);
		p.lightWorldSpawns = new[] { new Vector3(0, 0, 0), new Vector3(20, 0, 0) };
		p.greyWorldSpawn = new Vector3(0, 0, 200);
		p.greyWorldRotation = new Vector3(0, (float)Math.PI, 0);
		Camera.main = Make("Main Camera", player, 0, 0).AddComponent<Camera>();
		Make("Reticle", null, 0, 0).AddComponent<ReticleGUIScript>().reticle = Picture("reticle", 16, 16);
		MenuScript menu = Make("Menu", null, 0, 0).AddComponent<MenuScript>();
		menu.controls = Picture("controls", 512, 256);
		menu.headphones = Picture("headphones", 512, 256);
		menu.theEnd = Picture("theEnd", 512, 256);

		// The light world: where the player starts, the dark shards and the altars.
		Make("StartWaveTrigger", lightWorld, 5, 0).AddComponent<StartWaveTriggerScript>().pickupDistance = 3;
		DarkWaveScript darkWave = Make("DarkWave", lightWorld, 0, -10).AddComponent<DarkWaveScript>();
		darkWave.gameObject.AddComponent<Animator>();
		darkWave.firstWaveDelayTime = 5;
		darkWave.waveDelayTime = 30;
		Make("SpawnSetter", lightWorld, 20, 5).AddComponent<SpawnSetterScript>().spawnPoint = 1;
		AltarsScript altars = Make("Altars", lightWorld, 0, 50).AddComponent<AltarsScript>();
		altars.col = new Color(0.5f, 0.5f, 0.5f);
		Make("CollisionPoint", altars.gameObject, 0, 55);
		Star("LightStar", altars.gameObject, true, -5);
		Star("DarkStar", altars.gameObject, false, 5);

		// The dark world: the voice, the wall, the light wave and the light shards.
		GameObject voice = Make("DarkVoice", darkWorld, 0, 100);
		voice.AddComponent<AudioSource>();
		voice.AddComponent<DarkVoiceScript>().closeThreshold = 2;
		GameObject wall = Make("Wall", darkWorld, 0, 120);
		wall.AddComponent<AudioSource>().clip = new AudioClip { name = "wall" };
		wall.AddComponent<WallScript>();
		LightWaveScript lightWave = Make("LightWave", darkWorld, 0, 90).AddComponent<LightWaveScript>();
		lightWave.gameObject.AddComponent<Animator>();
		lightWave.firstWaveDelayTime = 5;
		lightWave.waveDelayTime = 30;
		// Shards i = 1..3 stand at x 10, 20 and 30, the light ones at z 100 in the dark world and
		// the dark ones at z 10 in the light world.
		for (int i = 1; i <= 3; i++) {
			Shard("LightShard" + i, darkWorld, true, 10 * i, 100);
			Shard("DarkShard" + i, lightWorld, false, 10 * i, 10);
		}

		// The grey world: the two portals.
		Make("DarkPortal", greyWorld, -10, 200).AddComponent<DarkPortal>();
		LightPortalScript lightPortal = Make("LightPortal", greyWorld, 10, 200).AddComponent<LightPortalScript>();
		lightPortal.lightSpawn = new Vector3(0, 0, 60);
		lightPortal.color = new Color(1, 1, 1);

		// As the Inspector would: each empty object field is set to the object named like it, and
		// each clip to a clip of the field's name.
		foreach (GameObject o in Engine.objects) {
			// Only the first script of each object is wired, and GetFields sees only its public
			// fields.
			MonoBehaviour script = o.GetComponent<MonoBehaviour>();
			if (script == null) continue;
			foreach (FieldInfo f in script.GetType().GetFields()) {
				if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null) {
					// A field named lightWorld gets the object LightWorld; with no such object it
					// stays null.
					f.SetValue(script, Find(char.ToUpper(f.Name[0]) + f.Name.Substring(1)));
				} else if (f.FieldType == typeof(AudioClip)) {
					// Every AudioClip field is replaced, set or not, so a field introClip plays as
					// "sound introClip on DarkVoice".
					f.SetValue(script, new AudioClip { name = f.Name });
				}
			}
		}
	}

	static void Shard (string name, GameObject world, bool isLight, float x, float z) {
		ShardScript shard = Make(name, world, x, z).AddComponent<ShardScript>();
		shard.isLight = isLight;
		shard.pickupDistance = 3;
	}

	// A clickable star with three hidden slots and a hidden completed star.
	static void Star (string name, GameObject altars, bool isLight, float x) {
		// The completed star and the slots are made at the star's own x and z, so their local
		// offset starts at zero.
		GameObject o = Make(name, altars, x, 50);
		o.AddComponent<Renderer>();
		AltarStar star = o.AddComponent<AltarStar>();
		star.isLight = isLight;
		star.completedStar = Hidden(Make(name + "Completed", o, x, 50));
		star.altarShards = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			star.altarShards[i] = Hidden(Make(name + "Slot" + i, o, x, 50));
			// i = 0, 1, 2 gives placed offsets of x −1, 0 and 1.
			star.altarShards[i].AddComponent<AltarShard>().placedLocation = new Vector3(i - 1, 1, 0);
		}
	}

	// One command a line, each followed by a status line.
	public static void Run (TextReader input) {
		string line;
		while ((line = input.ReadLine()) != null) {
			// A bad number loses only that command; its status line is still printed, and any
			// other exception ends the run.
			try {
				Command(line);
			} catch (FormatException) {
				Console.WriteLine("not a number: " + line);
			}
			PlayerScript p = player.GetComponent<PlayerScript>();
			// Time shows two decimals in the invariant culture, so a single 0.02 s frame is
			// visible; drawn lists the textures of the last frame only.
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "t={0:F2} player={1} light={2} dark={3} cursor={4} drawn={5}",
				Time.time, player.transform.position, p.lightShards, p.darkShards,
				Screen.lockCursor ? "locked" : "free", string.Join(" ", Engine.drawn)));
		}
	}

	static void Command (string line) {
		// The first word is the command, the second the object name or number; further words are
		// ignored.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string name = words.Length > 1 ? words[1] : null;
		GameObject target = name == null ? null : Find(name);
		// A click without a name only presses the mouse; these forms need an object that is active
		// in the hierarchy, or no frame runs at all.
		bool named = words[0] == "enter" || words[0] == "goto" || (words[0] == "click" && name != null);
		if (named && (target == null || !target.activeInHierarchy)) {
			Console.WriteLine("no " + name + " here");
			return;
		}
		Action events = null;
		switch (words[0]) {
		case "wait":
			// The loop runs one frame fewer than seconds / frameTime rounds to, and the frame at
			// the end makes up the count: wait 1 is 49 + 1 = 50 frames, and wait 0 or a bare wait
			// still runs one.
			float seconds = name == null ? Engine.frameTime : float.Parse(name, CultureInfo.InvariantCulture);
			for (int i = 1; i < Math.Round(seconds / Engine.frameTime); i++) Engine.Frame();
			break;
		case "click":
			// Engine.Frame clears the press after Update and OnGUI, so it lasts exactly this
			// frame.
			Input.mouseButtonDown = true;
			// Events run after Start and before Update, so OnMouseOver sees the mouse already
			// down.
			if (target != null) events = () => target.SendMessage("OnMouseOver");
			break;
		case "enter":
			// The player's CharacterController is the Collider found here.
			events = () => target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
			break;
		case "goto":
			player.transform.position = target.transform.position;
			break;
		case "walk":
			// A missing number parses "" and throws FormatException, which Run reports.
			player.GetComponent<CharacterController>().velocity = new Vector3(float.Parse(name ?? "", CultureInfo.InvariantCulture), 0, 0);
			break;
		case "key":
			// Escape is the only key known; any other key is an unknown command.
			if (name != "escape") goto default;
			Input.keyDown = KeyCode.Escape;
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			return;
		}
		// Every accepted command ends in one frame, carrying its events if it made any.
		Engine.Frame(events);
	}
}
