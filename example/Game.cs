// The host's part, which Unity and the scene files do in the real game: builds the scenes from the
// game's classes, runs the frames with the buttons read from standard input and prints what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the host: it keeps every object it creates, sends them the Unity messages frame by frame
/// and prints the state that changes.
/// </summary>
public class Game {
	// Each item of a house: its name as the scripts check it, x, script and caption. Sonnifero and
	// Nastro lie in the shelf, so they have no place.
	static readonly (string name, float x, Type type, string caption)[] houseItems = {
		("Letto-Ubriaco", -6, typeof(DrunkenItem), "A drunk"),
		("Perizoma", -3, typeof(Bottle1Item), "A thong"),
		("shelf", 3, typeof(ShelfItem), "A shelf"),
		("Letto-Ariete", 6, typeof(RamItem), "A ram"),
		("Bottiglie2", 9, typeof(Bottle1Item), "Empty bottles"),
		("bin", 12, typeof(Cestino), "A bin"),
		("lamp", 15, typeof(ParaItem), "A lamp"),
		("carpet", 18, typeof(TappetoItem), "A carpet"),
		("trophy", 21, typeof(TrofeoItem), "A trophy"),
		("vase", 24, typeof(VaseItem), "A vase"),
		("Scarafaggio", 27, typeof(ScaraItem), "A cockroach"),
		("Carne", 30, typeof(DrunkenItem), "Some meat"),
		("tiger", 35, typeof(TigerItem), "A tiger"),
		("Preservativo", 40, typeof(ScaraItem), "A condom"),
		("WC", 45, typeof(WC), "The WC"),
		("Sonnifero", float.NaN, typeof(SonnItem), "Sleeping pills"),
		("Nastro", float.NaN, typeof(TapeItem), "Duct tape"),
	};

	/// <summary>
	/// Every object, keyed by its house prefix plus name; Send, State and Find all go in this
	/// creation order.
	/// </summary>
	List<(string label, GameObject go)> objects = new List<(string, GameObject)>();
	/// <summary>
	/// Each player with his own house's items, used for the touch check in Frame.
	/// </summary>
	List<(PlayerMovement player, List<Item> items)> houses = new List<(PlayerMovement, List<Item>)>();
	/// <summary>
	/// Items found within touch range on an earlier frame, so OnTriggerExit is sent once, when the
	/// player leaves.
	/// </summary>
	HashSet<Item> touching = new HashSet<Item>();
	/// <summary>
	/// The state from the last print, compared by Print to find changes.
	/// </summary>
	Dictionary<(string label, string kind), string> shown;

	public Game () {
		Load(0);
	}

	public static void Main () {
		Game game = new Game();
		// Runs until standard input ends.
		for(string line; (line = Console.ReadLine()) != null;)
			game.Line(line);
	}

	public GameObject Find (string label) {
		// A label no object has gives the default tuple, so null.
		return objects.Find(o => o.label == label).go;
	}

	// A line: an optional number of frames, then the buttons held, pressed anew in its first frame.
	public void Line (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		// A failed TryParse sets frames to 0, which is why the else puts it back to 1; "0" or a
		// negative number runs no frame, but the state is still printed.
		if(words.Length > 0 && int.TryParse(words[0], out frames))
			words = words[1..];
		else
			frames = 1;
		for(int i = 0; i < frames; i++)
			Frame(words, i == 0);
		Print();
	}

	void Frame (string[] buttons, bool pressed) {
		Input.SetButtons(buttons, pressed);
		// A fixed 0.02 s step, so 50 frames are one second of Time.time.
		Time.deltaTime = 0.02f;
		Time.time += Time.deltaTime;
		Send("FixedUpdate");
		foreach((PlayerMovement player, List<Item> items) in houses)
			foreach(Item item in items){
				// Touching means within 1 unit in x; each player is checked only against his own
				// house.
				if(Math.Abs(item.transform.position.x - player.transform.position.x) <= 1){
					touching.Add(item);
					player.gameObject.SendMessage("OnTriggerStay", item.GetComponent<Collider>());
				}
				else if(touching.Remove(item))
					player.gameObject.SendMessage("OnTriggerExit", item.GetComponent<Collider>());
			}
		Send("Update");
		Send("OnGUI");
		// A load asked for during this frame runs at its end, after the old scene's changes are
		// printed, because Load replaces the objects and the shown state.
		if(Application.requestedLevel >= 0){
			Print();
			Load(Application.requestedLevel);
		}
	}

	void Send (string message) {
		foreach((string label, GameObject go) in objects)
			if(go.activeSelf)
				go.SendMessage(message);
	}

	void Load (int level) {
		// Clearing the request first keeps the same level from loading again on the next frame.
		Application.requestedLevel = -1;
		objects.Clear();
		houses.Clear();
		touching.Clear();
		AudioController audio = Add("", "audio").AddComponent<AudioController>();
		// Each AudioClip field gets a clip named after the field, 1 s long.
		foreach(FieldInfo f in typeof(AudioController).GetFields())
			if(f.FieldType == typeof(AudioClip))
				f.SetValue(audio, new AudioClip { name = f.Name, length = 1 });
		// Level 0 is the house game, with P1 at y 0 and P2 at y -20; any other level is the duel.
		if(level == 0){
			Timer timer = Add("", "timer").AddComponent<Timer>();
			timer.gameTime = 60;
			timer.redBar = Add("", "red bar").transform;
			timer.gui1 = House("P1 ", 0, audio);
			timer.gui2 = House("P2 ", -20, audio);
		}
		else {
			MiniGame duel = Add("", "duel").AddComponent<MiniGame>();
			duel.action = Text("", "action");
			duel.text1 = Text("", "text1");
			duel.text2 = Add("", "text2").AddComponent<Animator>();
			duel.p1text = Text("", "p1text");
			duel.p2text = Text("", "p2text");
		}
		Fontz fontz = Add("", "fontz").AddComponent<Fontz>();
		// Only the TextMesh objects added so far are collected, so fontz has to come after all the
		// texts.
		fontz.texts = objects.ConvertAll(o => o.go.GetComponent<TextMesh>()).FindAll(t => t != null).ToArray();
		fontz.font = new Font();
		fontz.color = new Color(1, 1, 1, 1);
		Send("Awake");
		Send("Start");
		// The snapshot is taken after Start, so the first print shows only what changes in the
		// frames after it.
		shown = State();
	}

	// One player's house at his own y: the items, the player, his GUI and his camera.
	GUI House (string label, float y, AudioController audio) {
		List<Item> items = new List<Item>();
		foreach((string name, float x, Type type, string caption) in houseItems){
			GameObject go = Add(label, name, x, y);
			go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
			go.AddComponent<Collider>();
			Item item = (Item)go.AddComponent(type);
			item.caption = caption;
			item.icon = new Sprite { name = name + " icon" };
			item.audio = audio;
			items.Add(item);
		}
		// The scene's links: the item's own object, extra objects for the vase and the WC,
		// placeholder sprites and the shelf's Sonnifero and Nastro.
		foreach(Item item in items)
			foreach(FieldInfo f in item.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)){
				// For example the vase's cocci object gets a placeholder sprite, while restauro
				// and wormholeObj start with none.
				if(f.FieldType == typeof(GameObject))
					f.SetValue(item, f.Name is "cocci" or "restauro" or "wormholeObj" ? Renderer(label + f.Name, f.Name == "cocci") : item.gameObject);
				else if(f.FieldType == typeof(Sprite) && f.GetValue(item) == null)
					f.SetValue(item, new Sprite { name = f.Name });
				else if(f.FieldType.IsSubclassOf(typeof(Item)))
					f.SetValue(item, items.Find(f.FieldType.IsInstanceOfType));
			}

		GameObject body = Add(label, "player", 0, y);
		body.AddComponent<Rigidbody>();
		Inventory inventory = body.AddComponent<Inventory>();
		inventory.maxItems = 4;
		inventory.items = new Item[inventory.maxItems];
		PlayerMovement player = body.AddComponent<PlayerMovement>();
		// Only the "P1 " house is player 1.
		player.player1 = label == "P1 ";
		player.info = Text(label, "info");
		player.speech = Text(label, "speech");
		player.anim = body.AddComponent<Animator>();
		player.menu = Add(label, "menu");
		player.menu.SetActive(false);
		player.tiger = (TigerItem)items.Find(i => i is TigerItem);
		body.AddComponent<Collider>();
		houses.Add((player, items));

		GUI gui = player.gui = Add(label, "gui").AddComponent<GUI>();
		gui.scoreText = Text(label, "score");
		gui.caption = Text(label, "caption");
		gui.selectedSprite = Renderer(label + "selected", false).GetComponent<SpriteRenderer>();
		gui.menuItem = new SpriteRenderer[inventory.maxItems];
		for(int i = 0; i < gui.menuItem.Length; i++)
			gui.menuItem[i] = Renderer(label + "slot" + i, false).GetComponent<SpriteRenderer>();
		gui.menu = inventory;
		// Each camera follows only its own house's player.
		Add(label, "camera", 0, y).AddComponent<CameraMovement>().follow = body;
		return gui;
	}

	/// <summary>
	/// The label is the prefix plus name, such as "P1 " and "player" giving "P1 player"; shared
	/// objects use an empty prefix.
	/// </summary>
	GameObject Add (string label, string name, float x = 0, float y = 0) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		objects.Add((label + name, go));
		return go;
	}

	TextMesh Text (string label, string name) {
		return Add(label, name).AddComponent<TextMesh>();
	}

	GameObject Renderer (string label, bool placeholder) {
		// The object's own name is empty, so the label alone identifies it.
		GameObject go = Add(label, string.Empty);
		go.AddComponent<SpriteRenderer>().sprite = placeholder ? new Sprite { name = label } : null;
		return go;
	}

	Dictionary<(string, string), string> State () {
		Dictionary<(string, string), string> s = new Dictionary<(string, string), string>();
		foreach((string label, GameObject go) in objects){
			s[(label, "shown")] = go.activeSelf ? "shown" : "hidden";
			// One decimal for x and two for scale, culture-invariant, so a change too small to
			// alter the rounded text is never printed.
			s[(label, "x")] = "x " + go.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture);
			s[(label, "scale")] = "scale " + go.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture);
			foreach(Component c in go.GetComponents<Component>()){
				if(c is TextMesh t)
					s[(label, "text")] = t.text;
				if(c is SpriteRenderer r)
					s[(label, "sprite")] = r.sprite == null ? "none" : r.sprite.name;
				if(c is Animator a)
					foreach(KeyValuePair<string, bool> b in a.bools)
						s[(label + " " + b.Key, "bool")] = b.Value.ToString();
			}
		}
		return s;
	}

	// Prints each `object: value` that changed since the last print.
	void Print () {
		Dictionary<(string label, string kind), string> now = State();
		foreach(KeyValuePair<(string label, string kind), string> v in now)
			if(!shown.TryGetValue(v.Key, out string old) || old != v.Value)
				Console.WriteLine(v.Key.label + ": " + v.Value);
		shown = now;
	}
}
