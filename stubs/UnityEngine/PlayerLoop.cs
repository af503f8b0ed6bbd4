// Stand-in for the Unity engine's host: the scene, the player loop and the script that drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Advance never reads the routine's Current, so whatever a coroutine yields, whether a wait
	/// instruction or a nested routine, it resumes on the next frame; Unity first waits for the
	/// yielded instruction to finish.
	/// </summary>
	public static class PlayerLoop
	{
		public static TextWriter Out = Console.Out;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		public static int frame;
		internal static string pendingLevel;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> removals = new List<Object>();
		internal static readonly List<string> drawn = new List<string>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static (GameObject trigger, GameObject other, string message)? contact;
		static float fixedTime;

		public static void Print(string text) => Out.WriteLine("[" + frame + "] " + text);

		public static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Print("unknown scene " + name);
				return;
			}
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			coroutines.Clear();
			removals.Clear();
			pendingLevel = null;
			GUI.focus = null;
			Print("loaded " + name);
			scenes[name]();
		}

		// Takes an object tree out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(GameObject root)
		{
			foreach (var t in Tree(root.transform))
				objects.Remove(t.gameObject);
			return root;
		}

		static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

		public static GameObject Named(string name) => GameObject.Find(name) ?? objects.FirstOrDefault(o => o.name == name);

		internal static object Send(MonoBehaviour b, string message, object argument)
		{
			MethodInfo method = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
			try
			{
				return method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Print("exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
				return null;
			}
		}

		internal static IEnumerable<MonoBehaviour> Behaviours(GameObject o) => o.components.OfType<MonoBehaviour>().ToList();

		static void Awake(GameObject o)
		{
			o.awoken = true;
			foreach (var b in Behaviours(o))
				Send(b, "Awake", null);
		}

		// Awake and Start come before a behaviour's first message of the frame.
		static bool Ready(MonoBehaviour b)
		{
			if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy)
				return false;
			if (!b.gameObject.awoken)
				Awake(b.gameObject);
			if (!b.started)
			{
				b.started = true;
				if (Send(b, "Start", null) is IEnumerator routine)
					StartCoroutine(b, routine);
			}
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Broadcast(string message, Func<GameObject, bool> which = null, Action before = null)
		{
			foreach (var o in objects.ToList().Where(o => which == null || which(o)))
				foreach (var b in Behaviours(o))
					if (Ready(b))
					{
						before?.Invoke();
						Send(b, message, null);
					}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			if (Advance(c))
				coroutines.Add(c);
			return c;
		}

		static bool Advance(Coroutine c)
		{
			try
			{
				return c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Print("exception in " + c.owner.GetType().Name + " coroutine: " + e);
				return false;
			}
		}

		internal static IEnumerable<T> Active<T>() where T : Component => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		public static void Frame()
		{
			frame++;
			foreach (var o in objects.ToList().Where(o => !o.awoken && o.activeInHierarchy))
				Awake(o);
			foreach (var o in objects.ToList())
				foreach (var b in Behaviours(o))
					Ready(b);
			if (Time.timeScale > 0)
				for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
				{
					Broadcast("FixedUpdate");
					foreach (var body in Active<Rigidbody>())
						body.Step(Time.fixedDeltaTime);
				}
			// Trigger messages here come only from the enter and exit script commands and reach
			// just the two named objects, with no overlap test; Unity raises them from colliders
			// touching during physics.
			if (contact is var (trigger, other, message))
			{
				foreach (var b in Behaviours(trigger))
					Send(b, message, other.collider);
				foreach (var b in Behaviours(other))
					Send(b, message, trigger.collider);
				contact = null;
			}
			Broadcast("Update");
			foreach (var c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !Advance(c))
					coroutines.Remove(c);
			}
			Broadcast("LateUpdate");
			foreach (var animator in Active<Animator>().Where(a => a.enabled))
				animator.Advance(Time.deltaTime);
			Broadcast("OnPostRender", o => o.GetComponent<Camera>() != null);
			drawn.Clear();
			// OnGUI runs once per frame here, with GUI.matrix and GUI.color reset before each
			// behaviour's call; Unity calls OnGUI several times a frame, once for each GUI event
			// such as layout and repaint.
			Broadcast("OnGUI", null, () =>
			{
				GUI.matrix = Matrix4x4.identity;
				GUI.color = new Color(1, 1, 1);
			});
			foreach (var r in removals.ToList())
				Remove(r);
			removals.Clear();
			Input.lastKey = Input.key;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Remove(Object r)
		{
			if (r is GameObject o)
				foreach (var t in Tree(o.transform).ToList())
				{
					t.gameObject.destroyed = true;
					objects.Remove(t.gameObject);
				}
			else if (r is Component c)
				c.gameObject.components.Remove(c);
			r.destroyed = true;
		}

		static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		// Screen pixels from the top-left corner, as Unity's input from the bottom-left.
		static Vector2 At(string x, string y) => new Vector2(Number(x), Screen.height - Number(y));

		// One script line: see the README for the commands.
		public static void Run(string line)
		{
			int hash = line.IndexOf('#');
			string[] w = (hash >= 0 ? line.Substring(0, hash) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || quit)
				return;
			switch (w[0])
			{
			case "wait":
				for (int i = int.Parse(w[1]); i > 0 && !quit; i--)
					Frame();
				break;
			case "click":
				Input.mouse = At(w[1], w[2]);
				Input.clicked = true;
				GUI.focus = GUI.click = new Vector2(Number(w[1]), Number(w[2]));
				Frame();
				break;
			case "touch":
				Input.touchList = new[] { new Touch { position = At(w[1], w[2]), phase = w.Length > 3 ? Enum.Parse<TouchPhase>(w[3]) : TouchPhase.Began } };
				Frame();
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(w[1]);
				Frame();
				break;
			case "type":
				Input.typed = string.Join(" ", w.Skip(1)).Replace("\\b", "\b");
				Frame();
				break;
			case "enter":
			case "exit":
				GameObject trigger = Named(w[1]), other = Named(w[2]);
				if (trigger == null || other == null)
					Print("no object " + (trigger == null ? w[1] : w[2]));
				else if (trigger.activeInHierarchy && other.activeInHierarchy)
					contact = (trigger, other, w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
				Frame();
				break;
			case "move":
				string name = string.Join(" ", w.Skip(1).SkipLast(3));
				GameObject moved = Named(name);
				if (moved == null)
					Print("no object " + name);
				else
					moved.transform.position = new Vector3(Number(w[^3]), Number(w[^2]), Number(w[^1]));
				break;
			case "screen":
				PrintScreen();
				break;
			case "show":
				Show(string.Join(" ", w.Skip(1)));
				break;
			default:
				Print("unknown command " + w[0]);
				break;
			}
			Input.clicked = false;
			Input.key = null;
			Input.typed = null;
			Input.touchList = new Touch[0];
			GUI.click = null;
		}

		static void PrintScreen()
		{
			Print("screen");
			foreach (var d in drawn)
				Out.WriteLine("  GUI " + d);
			foreach (var t in Active<GUITexture>().Where(t => t.enabled))
			{
				Rect r = t.ScreenRect();
				Out.WriteLine("  GUITexture " + t.name + " \"" + t.texture?.name + "\" " + new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height) + " alpha " + t.color.a.ToString("0.00", CultureInfo.InvariantCulture));
			}
			foreach (var t in Active<GUIText>().Where(t => t.enabled))
				Out.WriteLine("  GUIText " + t.name + " \"" + t.text.Replace("\n", "\\n") + "\"");
			foreach (var r in Active<Renderer>())
				Out.WriteLine("  Renderer " + r.name + " " + string.Join(" ", r.materials.Select(m => "[" + m.mainTexture?.name + " " + m.color + "]")));
			foreach (var l in Active<Light>().Where(l => l.enabled))
				Out.WriteLine("  Light " + l.name + " intensity " + l.intensity.ToString(CultureInfo.InvariantCulture));
			foreach (var s in Active<AudioSource>().Where(s => s.isPlaying))
				Out.WriteLine("  Sound " + s.name + " volume " + s.volume.ToString("0.00", CultureInfo.InvariantCulture));
			if (Camera.main != null)
				Out.WriteLine("  Camera " + Camera.main.transform.position);
		}

		static string Value(object v) => v switch
		{
			null => "null",
			GameObject or Component => (Object)v ? ((Object)v).name : "null",
			Object o when o.name == null => "{" + Fields(o) + "}",
			Object o => o.name,
			string s => s,
			IDictionary d => "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Value(d[k]))) + "}",
			IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]",
			IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
			_ => v.ToString(),
		};

		static void Show(string name)
		{
			GameObject o = Named(name);
			if (o == null)
			{
				Print("no object " + name);
				return;
			}
			Transform t = o.transform;
			Print("show " + name + " active " + o.activeInHierarchy + " position " + t.position + " rotation " + t.rotation + " scale " + t.localScale);
			foreach (var c in o.components.Skip(1))
				Out.WriteLine("  " + c.GetType().Name + " " + Fields(c));
		}

		static string Fields(object o) => string.Join(" ", o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(f => f.DeclaringType != typeof(Object)).Select(f => f.Name + "=" + Value(f.GetValue(o))));
	}
}
