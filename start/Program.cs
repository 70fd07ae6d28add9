// The start: plays Unity's part here. Boot() resets the engine stand-in, opens the lobby server stand-in (a TCP
// listener on 127.0.0.1), registers the two scenes and loads scene 0; Main then reads typed commands from standard
// input, one a line, until end of input (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
	static readonly CultureInfo CI = CultureInfo.InvariantCulture;
	static readonly Dictionary<string, int> Needs = new Dictionary<string, int>
		{ { "frames", 1 }, { "click", 2 }, { "call", 2 }, { "set", 3 }, { "rpc", 2 }, { "touch", 2 }, { "inspect", 1 } };
	static TcpListener listener;
	static readonly List<TcpClient> held = new List<TcpClient>();

	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Run(line))
				break;
	}

	/// <summary>Starts the game as Unity would: a clean engine, the lobby server listening, both scenes registered, scene 0 loaded.</summary>
	public static void Boot()
	{
		Host.Reset();
		Listen();
		Scenes.Register();
		Application.LoadLevel(0);
	}

	/// <summary>The lobby server stand-in: listens on 127.0.0.1 (port LOBBY_PORT, or any free one) and holds what connects. Opened once a process.</summary>
	static void Listen()
	{
		if (listener != null)
			return;
		int port;
		int.TryParse(Environment.GetEnvironmentVariable("LOBBY_PORT"), out port);
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Scenes.LobbyPort = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread(() => { while (true) { var c = listener.AcceptTcpClient(); lock (held) held.Add(c); } }) { IsBackground = true }.Start();
	}

	/// <summary>Runs one command line; false when the program should end (quit). A failing command prints one error line.</summary>
	public static bool Run(string line)
	{
		var a = Split(line);
		if (a.Count == 0)
			return true;
		try
		{
			int need;
			if (Needs.TryGetValue(a[0], out need) && a.Count <= need)
				throw new Exception("needs " + need + " argument(s)");
			string[] rest = a.Skip(3).ToArray();
			switch (a[0])
			{
				case "frames": Host.Frames(int.Parse(a[1], CI)); break;
				case "click": Click(a[1], a[2], a.Count > 3 ? a[3] : null); break;
				case "call": Call(a[1], a[2], rest); break;
				case "set": Set(a[1], a[2], a[3]); break;
				case "rpc": Rpc(int.Parse(a[1], CI), a[2], rest); break;
				case "touch": Host.Touch(float.Parse(a[1], CI), float.Parse(a[2], CI)); break;
				case "show": Show(); break;
				case "inspect": Inspect(a[1]); break;
				case "pause": Host.Broadcast("OnApplicationPause", true); break;
				case "resume": Host.Broadcast("OnApplicationPause", false); break;
				case "quit": Host.Broadcast("OnApplicationQuit"); return false;
				default: throw new Exception("unknown command " + a[0]);
			}
		}
		catch (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Console.WriteLine("error: " + a[0] + ": " + (e.GetType() == typeof(Exception) ? "" : e.GetType().Name + ": ") + e.Message.Replace("\n", " "));
		}
		return true;
	}

	/// <summary>Splits a line at spaces; double quotes hold spaces.</summary>
	static List<string> Split(string line)
	{
		var r = new List<string>();
		var cur = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"') { quoted = !quoted; any = true; }
			else if (char.IsWhiteSpace(c) && !quoted) { if (any) r.Add(cur.ToString()); cur.Clear(); any = false; }
			else { cur.Append(c); any = true; }
		}
		if (any)
			r.Add(cur.ToString());
		return r;
	}

	/// <summary>A live GameObject by name: GameObject.Find, else an inactive one.</summary>
	static GameObject Obj(string name)
	{
		return GameObject.Find(name) ?? Host.Objects.FirstOrDefault(o => o.name == name);
	}

	/// <summary>A type by name: Assembly-CSharp first, then the stand-ins, then the start's own (full or simple name).</summary>
	static Type FindType(string name)
	{
		Assembly game = null;
		try { game = Assembly.Load("Assembly-CSharp"); } catch (Exception) { }
		foreach (var asm in new[] { game, typeof(GameObject).Assembly, typeof(Program).Assembly })
			if (asm != null)
			{
				var t = asm.GetType(name) ?? asm.GetTypes().FirstOrDefault(x => x.Name == name);
				if (t != null)
					return t;
			}
		return null;
	}

	/// <summary>What TARGET names: each component of the GameObject and the GameObject itself, or the type (statics) and its static Instance.</summary>
	static List<KeyValuePair<Type, object>> Targets(string name)
	{
		var r = new List<KeyValuePair<Type, object>>();
		var go = Obj(name);
		if (go != null)
		{
			foreach (var c in go.GetComponents<Component>())
				r.Add(new KeyValuePair<Type, object>(c.GetType(), c));
			r.Add(new KeyValuePair<Type, object>(typeof(GameObject), go));
			return r;
		}
		var t = FindType(name);
		if (t == null)
			throw new Exception("no object or type " + name);
		r.Add(new KeyValuePair<Type, object>(t, null));
		object inst = t.GetProperty("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null)
			?? t.GetField("Instance", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
		if (inst != null && !(inst is UnityEngine.Object && (UnityEngine.Object)inst == null))
			r.Add(new KeyValuePair<Type, object>(inst.GetType(), inst));
		return r;
	}

	/// <summary>A typed value from its text: string, numbers, bool, enum name, "x,y" vectors, "x,y,z,w" quaternion, "dx,dy" pointer data, a player id, an object name (or its component of the type), "a,b,c" lists.</summary>
	static object Parse(string s, Type t)
	{
		if (t == typeof(string) || t == typeof(object))
			return s;
		if (s == "null" && !t.IsValueType)
			return null;
		if (t.IsEnum)
			return Enum.Parse(t, s, true);
		if (t.IsPrimitive)
			return Convert.ChangeType(s, t, CI);
		if (t == typeof(GameObject))
			return Obj(s) ?? throw new Exception("no object " + s);
		if (typeof(Component).IsAssignableFrom(t))
			return (Obj(s) ?? throw new Exception("no object " + s)).GetComponents<Component>().FirstOrDefault(t.IsInstanceOfType) ?? throw new Exception("no " + t.Name + " on " + s);
		if (t == typeof(PhotonPlayer))
			return PhotonNetwork.Find(int.Parse(s, CI)) ?? throw new Exception("no player " + s + " (a remote player joins with its first rpc)");
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
		{
			var list = (IList)Activator.CreateInstance(t);
			foreach (string x in s.Split(',', StringSplitOptions.RemoveEmptyEntries))
				list.Add(Parse(x, t.GetGenericArguments()[0]));
			return list;
		}
		float[] f = s.Split(',').Select(x => float.Parse(x, CI)).ToArray();
		if (t == typeof(Vector2))
			return new Vector2(f[0], f[1]);
		if (t == typeof(Vector3))
			return new Vector3(f[0], f[1], f[2]);
		if (t == typeof(Quaternion))
			return new Quaternion(f[0], f[1], f[2], f[3]);
		if (t == typeof(PointerEventData))
			return new PointerEventData { delta = new Vector2(f[0], f[1]) };
		throw new Exception("can't read a " + t.Name + " from " + s);
	}

	/// <summary>The arguments parsed by the parameters' types; left-out optional parameters take their defaults.</summary>
	static object[] ParseAll(string[] args, ParameterInfo[] ps)
	{
		return ps.Select((p, i) => i < args.Length ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
	}

	static bool Fits(MethodInfo m, string name, int n)
	{
		var ps = m.GetParameters();
		return m.Name == name && ps.Length >= n && ps.Skip(n).All(p => p.IsOptional);
	}

	/// <summary>GameObject.Find(OBJ).SendMessage(METHOD[, ARG]), ARG read by the receiver's parameter type.</summary>
	static void Click(string obj, string method, string arg)
	{
		var go = GameObject.Find(obj) ?? throw new Exception("no active object " + obj);
		if (arg == null)
		{
			go.SendMessage(method);
			return;
		}
		var m = go.GetComponents<Component>().SelectMany(c => c.GetType().GetMethods(All)).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == 1);
		go.SendMessage(method, m == null ? arg : Parse(arg, m.GetParameters()[0].ParameterType));
	}

	/// <summary>Calls METHOD on TARGET; prints what it returns; an IEnumerator returned by a behaviour runs as its coroutine.</summary>
	static void Call(string target, string method, string[] args)
	{
		Exception bad = null;
		var targets = Targets(target);
		foreach (var kv in targets)
			foreach (var m in kv.Key.GetMethods(All).Where(x => Fits(x, method, args.Length) && (x.IsStatic || kv.Value != null)))
			{
				object[] a;
				try { a = ParseAll(args, m.GetParameters()); }
				catch (Exception e) { bad = e; continue; }
				object r = m.Invoke(m.IsStatic ? null : kv.Value, a);
				if (r is IEnumerator && kv.Value is MonoBehaviour)
					((MonoBehaviour)kv.Value).StartCoroutine((IEnumerator)r);
				else if (m.ReturnType != typeof(void))
					Console.WriteLine("=> " + Format(r));
				return;
			}
		throw bad ?? new Exception("no method " + method + " with " + args.Length + " argument(s) on " + target
			+ (targets.Count == 1 && targets[0].Value == null ? " (static, and no live Instance)" : ""));
	}

	/// <summary>Sets a field or property of TARGET (static, Instance's, or a component's).</summary>
	static void Set(string target, string member, string value)
	{
		foreach (var kv in Targets(target))
		{
			var f = kv.Key.GetField(member, All);
			if (f != null && (f.IsStatic || kv.Value != null))
			{
				f.SetValue(f.IsStatic ? null : kv.Value, Parse(value, f.FieldType));
				return;
			}
			var p = kv.Key.GetProperty(member, All);
			var setter = p?.GetSetMethod(true);
			if (setter != null && (setter.IsStatic || kv.Value != null))
			{
				p.SetValue(setter.IsStatic ? null : kv.Value, Parse(value, p.PropertyType));
				return;
			}
		}
		throw new Exception("no settable " + member + " on " + target);
	}

	/// <summary>An RPC from remote player N: the [PunRPC] method named METHOD on the live objects gives the argument types.</summary>
	static void Rpc(int player, string method, string[] args)
	{
		var m = Host.Objects.SelectMany(o => o.GetComponents<Component>()).Select(c => c.GetType()).Distinct()
			.SelectMany(t => t.GetMethods(All))
			.FirstOrDefault(x => x.Name == method && x.GetParameters().Length >= args.Length
				&& x.IsDefined(typeof(PunRPC), true));
		if (m == null)
			throw new Exception("no [PunRPC] " + method + " on the live objects");
		PhotonNetwork.ReceiveRPC(player, method, args.Select((s, i) => Parse(s, m.GetParameters()[i].ParameterType)).ToArray());
	}

	/// <summary>Seen on screen: active in hierarchy and not scaled to 0 on x, itself or an ancestor.</summary>
	static bool Visible(GameObject go)
	{
		if (!go.activeInHierarchy)
			return false;
		for (var t = go.transform; t != null; t = t.parent)
			if (t.localScale.x == 0)
				return false;
		return true;
	}

	/// <summary>Each visible Text with its text and each visible Image with its sprite.</summary>
	static void Show()
	{
		foreach (var go in Host.Objects.Where(Visible).ToList())
		{
			var text = go.GetComponent<Text>();
			if (text != null && text.enabled)
				Console.WriteLine("Text " + go.name + ": " + Format(text.text));
			var image = go.GetComponent<Image>();
			if (image != null && image.enabled)
				Console.WriteLine("Image " + go.name + (image.sprite != null ? " (" + image.sprite.name + ")" : ""));
		}
	}

	/// <summary>An object's place, rotation, active state and each component's public fields and simple public properties; for a type name, its statics.</summary>
	static void Inspect(string name)
	{
		var go = Obj(name);
		if (go == null)
		{
			var t = FindType(name) ?? throw new Exception("no object or type " + name);
			Console.WriteLine(t.Name + " (static)");
			Members(t, null, BindingFlags.Public | BindingFlags.Static);
			return;
		}
		Console.WriteLine(go.name + " active=" + go.activeSelf + " inHierarchy=" + go.activeInHierarchy + " tag=" + go.tag
			+ " position=" + go.transform.position + " rotation=" + go.transform.rotation.eulerAngles);
		foreach (var c in go.GetComponents<Component>())
		{
			Console.WriteLine("  " + c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : ""));
			Members(c.GetType(), c, BindingFlags.Public | BindingFlags.Instance);
		}
	}

	static void Members(Type t, object o, BindingFlags flags)
	{
		foreach (var f in t.GetFields(flags))
			Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(o)));
		foreach (var p in t.GetProperties(flags | BindingFlags.DeclaredOnly))
		{
			Type pt = p.PropertyType;
			if (p.GetIndexParameters().Length > 0 || p.GetGetMethod() == null || !(pt.IsPrimitive || pt.IsEnum || pt == typeof(string)
				|| pt == typeof(Vector2) || pt == typeof(Vector3) || pt == typeof(Quaternion) || pt == typeof(Color)))
				continue;
			string v;
			try { v = Format(p.GetValue(o)); }
			catch (Exception e) { v = "(" + (e.InnerException ?? e).GetType().Name + ")"; }
			Console.WriteLine("    " + p.Name + " = " + v);
		}
	}

	/// <summary>A value on one line: strings quoted, objects by name, collections as [a, b, …] (20 items at most).</summary>
	static string Format(object v)
	{
		if (v == null || v is UnityEngine.Object && (UnityEngine.Object)v == null)
			return "null";
		if (v is string)
			return "\"" + ((string)v).Replace("\n", "\\n") + "\"";
		if (v is UnityEngine.Object)
			return ((UnityEngine.Object)v).name + " (" + v.GetType().Name + ")";
		if (v is IEnumerable)
		{
			var items = ((IEnumerable)v).Cast<object>().ToList();
			return "[" + string.Join(", ", items.Take(20).Select(Format)) + (items.Count > 20 ? ", … " + items.Count + " in all" : "") + "]";
		}
		return Convert.ToString(v, CI);
	}
}
