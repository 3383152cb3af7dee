// The start: plays the engine's part. It builds scene 0 (the game) and scene 1 (the widget
// samples) in code, wiring each component's fields as Unity's scene loader would, runs their
// frames and passes on a player's typed commands (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main, Run and Start are public so the tests can drive the same path in-process: Start once, then
/// Run for each typed line.
/// </summary>
public static class Program {
	public static void Main() {
		// Start has already built scene 0 and run its first frame before the first line is read.
		Start();
		string line;
		// Input is read up to its end (ReadLine gives null) or up to a line "quit", leading and
		// trailing spaces ignored. A piped script therefore stops after its last line even with no
		// "quit".
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Run(line);
	}

	/// <summary>
	/// Start can be called again for a fresh game. Each call re-registers both builders, and the
	/// frame it runs drops every object of the scene before.
	/// </summary>
	public static void Start() {
		Engine.Scenes[0] = BuildGame;
		Engine.Scenes[1] = BuildSamples;
		// LoadLevel only records the level. The Frame that follows clears the old objects,
		// routines and timers, calls BuildGame and then runs Start and Update once. The game is
		// live before the first command.
		Application.LoadLevel(0);
		Engine.Frame();
	}

	public static void Run(string line) {
		line = line.TrimStart();
		// A typed text keeps its spaces.
		var w = line.StartsWith("type ") ? line.Split(' ', 3) : line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		// A blank line leaves no words and does nothing.
		if (w.Length == 0)
			return;
		// Each failure is printed as its exception type and message, and the loop goes on. This
		// covers a missing word (IndexOutOfRangeException), a bad number (FormatException), an
		// unknown object and a throw inside a called method. Engine's DoNotWrapExceptions flag
		// keeps that last one unwrapped.
		try {
			switch (w[0]) {
			case "call":
				// The fourth word goes through Arg, so "call GameControl purchaseClicked 0" passes
				// the int 0. With no fourth word null is passed, which a parameterless method
				// never sees.
				Find(w[1]).SendMessage(w[2], w.Length > 3 ? Arg(w[3]) : null);
				break;
			case "click":
				Find(w[1]).GetComponent<Button>().onClick.Invoke();
				break;
			case "select":
				// The index is also the Items position: in scene 1, "select Filter 1" picks
				// "Caster". An index out of range throws and is printed.
				Find(w[1]).GetComponent<Combobox>().Select(int.Parse(w[2]));
				break;
			case "type":
				// Setting text directly neither focuses the field nor runs any handler.
				Find(w[1]).GetComponent<InputField>().text = w.Length > 2 ? w[2] : "";
				break;
			case "wait":
				// The seconds are parsed in the invariant culture and turned into round(seconds /
				// 0.02) frames. "wait 1.1" runs 55 frames, and "wait 0.005" runs none.
				Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
				break;
			case "load":
				// The extra frame builds the new scene at once, so the next command already finds
				// its objects.
				Application.LoadLevel(int.Parse(w[1]));
				Engine.Frame();
				break;
			case "show":
				Console.Write(Show());
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	static GameObject Find(string name) {
		// Only objects of the running scene are searched, so prefabs can't be named, and clones
		// carry "(Clone)" in their names. With duplicate names the one created first wins.
		var found = Engine.Objects.FirstOrDefault(o => o.name == name);
		if (found == null)
			throw new ArgumentException("no object named " + name);
		return found;
	}

	static object Arg(string s) {
		int i;
		bool b;
		// The order matters: "0" becomes an int and "true" a bool. Anything else, including "1.5",
		// stays a string.
		if (int.TryParse(s, out i))
			return i;
		if (bool.TryParse(s, out b))
			return b;
		return s;
	}

	// One line an object, indented under its parent: each active object not under a disabled canvas.
	static string Show() {
		var s = new StringBuilder();
		// Only roots start a walk; the recursion prints each child under its parent. The list is
		// copied first so the walk doesn't run over a live list.
		foreach (var o in Engine.Objects.Where(o => o.transform.parent == null).ToList())
			Show(o.transform, 0, s);
		return s.ToString();
	}

	static void Show(Transform t, int depth, StringBuilder s) {
		var o = t.gameObject;
		var canvas = o.GetComponent<Canvas>();
		// Returning before the recursion hides the whole subtree. Children of an inactive object,
		// or of a disabled canvas, are never printed even if they are active.
		if (!o.activeSelf || canvas != null && !canvas.enabled)
			return;
		// Two spaces per level of depth: a grandchild line starts with four spaces.
		s.Append(new string(' ', depth * 2) + o.name);
		var text = o.GetComponent<Text>();
		if (text != null && text.enabled)
			s.Append(" \"" + text.text + "\"");
		var image = o.GetComponent<Image>();
		if (image != null && image.enabled)
			s.Append(" [" + (image.sprite == null ? "" : image.sprite.name) + "]");
		var bar = o.GetComponent<Progressbar>();
		if (bar != null)
			s.Append(" bar " + bar.Value + "/" + bar.Max + " \"" + bar.Label + "\"");
		var list = o.GetComponent<ListView>();
		if (list != null)
			s.Append(" list: " + string.Join(", ", list.Strings));
		var field = o.GetComponent<InputField>();
		if (field != null)
			s.Append(" field \"" + field.text + "\"" + (field.isFocused ? " focused" : ""));
		var sound = o.GetComponent<AudioSource>();
		if (sound != null)
			s.Append(" sound " + (sound.clip == null ? "" : sound.clip.name) + " pitch " + sound.pitch.ToString("0.##"));
		// Only a position off (0, 0) is printed, rounded to whole numbers, so a prefab's clone at
		// the origin shows no "at".
		if (t.position.x != 0 || t.position.y != 0)
			s.Append(" at (" + t.position.x.ToString("0") + ", " + t.position.y.ToString("0") + ")");
		// The angle is taken modulo 360 and C#'s % keeps the sign: 360 prints nothing, and -90
		// prints "turned -90".
		if (t.rotation.eulerAngles.z % 360 != 0)
			s.Append(" turned " + (t.rotation.eulerAngles.z % 360).ToString("0"));
		// Only the x scale is compared with 1.
		if (t.localScale.x != 1)
			s.Append(" scale " + t.localScale.x.ToString("0.##"));
		s.AppendLine();
		// Enumerating a Transform walks a copy of its children, so the order of creation decides
		// the order of lines.
		foreach (Transform child in t)
			Show(child, depth + 1, s);
	}

	static void BuildGame() {
		// AddComponent calls Awake on the spot for an active object in the scene, so these two
		// managers have run Awake before GameControl exists.
		new GameObject("UnitManager").AddComponent<UnitManager>();
		new GameObject("UpgradeManager").AddComponent<UpgradeManager>();
		var camera = new GameObject("Main Camera").AddComponent<Camera>();
		Child<AudioSource>(camera, "mainLoop");
		var game = new GameObject("GameControl").AddComponent<GameControl>();
		var record = new GameObject("Record").AddComponent<recordFunctions>();
		game.recordImage = record.gameObject.AddComponent<Image>();
		// A prefab is out of the scene: AddComponent on it calls no Awake and it never updates.
		// Each clone made by Instantiate gets its own Awake instead.
		var dollar = Engine.Prefab("Obj2Spawn");
		dollar.AddComponent<objFunctions>();
		game.Obj2Spawn = dollar.AddComponent<Image>();
		// The size is copied to every clone.
		game.Obj2Spawn.rectTransform.sizeDelta = new Vector2(16, 8);
		var pop = Engine.Prefab("amt");
		pop.AddComponent<amtFunctions>();
		record.amt = pop.AddComponent<Text>();
		var note = Engine.Prefab("musicNote");
		Wire(note.AddComponent<boosterNoteFunctions>(), null);
		record.musicNote = note.AddComponent<Image>();
		Wire(game, null);
		game.recordImage.sprite = game.records[0];
		// Set before Wire so Wire skips the field and the record uses the game's own mainCanvas.
		record.canvas = game.mainCanvas;
		Wire(record, null);
		// amtSpawn exists only after the Wire above.
		record.amtSpawn.transform.position = new Vector3(240, 500);
		foreach (var n in new[] { game.noteLeft, game.noteRight })
			Wire(n.gameObject.AddComponent<boosterNoteFunctions>(), null);
		// Moving the info texts under their dialogs hides them with the dialog, which starts
		// inactive, and shows them when it is shown.
		foreach (var t in new[] { game.unitInfoTitle, game.unitInfoText })
			t.transform.SetParent(game.unitDialog.transform, true);
		foreach (var t in new[] { game.upgradeInfoTitle, game.upgradeInfoText })
			t.transform.SetParent(game.UpgradeDialog.transform, true);
		// With these images disabled, show prints no "[...]" for them until something enables
		// them.
		game.leaderboardsImg.enabled = false;
		game.achievementsImg.enabled = false;
	}

	// Fills each unset public field as the scene would: objects named after their field, arrays of
	// ten numbered from 1, blank sprites and placeholder texts. A canvas holds the UI fields after
	// it up to the next header; all but the two gameplay canvases start disabled, dialogs hidden.
	static void Wire(MonoBehaviour c, Transform parent) {
		foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			// A header field ends the current canvas group before the null check, even when the
			// header field is already set. Later UI fields go to the root until the next canvas.
			if (f.IsDefined(typeof(HeaderAttribute)))
				parent = null;
			// Fields already set, such as record.canvas, are kept as they are.
			if (f.GetValue(c) != null)
				continue;
			var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			var items = Array.CreateInstance(type, f.FieldType.IsArray ? 10 : 1);
			for (int i = 0; i < items.Length; i++) {
				// Array items are numbered from 1: item 2 of "unit_titles" is named
				// "unit_titles2", and a single field keeps its bare name.
				var name = f.Name + (f.FieldType.IsArray ? (i + 1).ToString() : "");
				if (type == typeof(Sprite))
					items.SetValue(new Sprite { name = name }, i);
				else if (type == typeof(AudioClip))
					items.SetValue(new AudioClip { name = name }, i);
				else if (type == typeof(string))
					items.SetValue(char.ToUpper(f.Name[0]) + f.Name.Split('_')[0].Substring(1) + " " + (i + 1) + (f.Name.EndsWith("info") ? " info" : ""), i);
				else if (type == typeof(GameObject))
					items.SetValue(new GameObject(name), i);
				else if (typeof(Component).IsAssignableFrom(type)) {
					var go = new GameObject(name);
					// The type is known only at run time, so the generic AddComponent is built by
					// reflection. Awake runs inside that call if the new object is active in the
					// scene.
					var part = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
					if (part is Canvas) {
						((Canvas)part).enabled = name == "mainCanvas" || name == "bgCanvas";
						parent = go.transform;
					} else {
						// Parent is null before the first canvas or after a header, so such
						// objects stay at the root.
						go.transform.SetParent(parent, true);
						go.SetActive(!(part is Dialog));
						if (part is Image)
							((Image)part).sprite = new Sprite { name = name };
					}
					items.SetValue(part, i);
				}
			}
			f.SetValue(c, f.FieldType.IsArray ? items : items.GetValue(0));
		}
	}

	static void BuildSamples() {
		var login = new GameObject("LoginDialog").AddComponent<DialogInputHelper>();
		login.Username = Child<InputField>(login, "Username");
		login.Password = Child<InputField>(login, "Password");
		var combobox = new GameObject("Filter").AddComponent<Combobox>();
		// Indexes 0, 1 and 2 are All, Caster and Knight.
		combobox.Items.AddRange(new[] { "All", "Caster", "Knight" });
		var container = new GameObject("Container");
		foreach (var n in new[] { "Caster1", "Caster2", "Knight1" })
			Child<Text>(container.transform, n).text = n;
		combobox.gameObject.AddComponent<SampleFilter>().Container = container;
		var toggle = new GameObject("Toggle").AddComponent<Button>();
		toggle.gameObject.AddComponent<SampleProgressBar1>().bar = Child<Progressbar>(toggle, "Bar1");
		var fill = new GameObject("Fill").AddComponent<Button>();
		fill.gameObject.AddComponent<SampleProgressBar2>().bar = Child<Progressbar>(fill, "Bar2");
		var exp = new GameObject("Exp").AddComponent<Progressbar>();
		// Set before SampleProgressbar is added, so that component finds 40 when its Start runs in
		// the load frame.
		exp.Value = 40;
		exp.gameObject.AddComponent<SampleProgressbar>();
		var addRemove = new GameObject("AddRemove").AddComponent<Button>();
		var test = addRemove.gameObject.AddComponent<TestListView>();
		test.listView = Child<ListView>(addRemove, "ListView");
		test.listView.Strings.Add("Caster");
		test.listView2 = Child<ListView>(addRemove, "ListView2");
		var perf = new GameObject("Perf").AddComponent<TestListViewPerformance>();
		// lv is not public, so it is set through reflection.
		typeof(TestListViewPerformance).GetField("lv", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(perf, Child<ListView>(perf, "PerfList"));
		Row("Row1").SetData(new ListViewCustomSampleItemDescription { Icon = new Sprite { name = "icon" }, Name = "Caster", Progress = 60 });
		// Row2 gets a null item; the expected dump shows an empty icon, an empty text and a bar at
		// 0.
		Row("Row2").SetData(null);
	}

	static ListViewCustomSampleComponent Row(string name) {
		var row = new GameObject(name).AddComponent<ListViewCustomSampleComponent>();
		row.Icon = Child<Image>(row, "Icon");
		row.Text = Child<Text>(row, "Text");
		row.Progressbar = Child<Progressbar>(row, "Progressbar");
		return row;
	}

	/// <summary>
	/// The new() constraint is what AddComponent requires. The child hangs under the component's
	/// object, so show prints it one level deeper.
	/// </summary>
	static T Child<T>(Component parent, string name) where T : Component, new() {
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, true);
		return go.AddComponent<T>();
	}
}
