using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

// The host's part: starts a scene, then runs the commands read from standard input, one a line.
public static class Program
{
	/// <summary>
	/// Runs the scene named by the first argument, or the first in build order. It stops at end of
	/// input or once PlayerLoop.quit is set. A command that throws prints its message and the loop
	/// goes on.
	/// </summary>
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : Scenes.buildOrder[0]);
		for (string line; !PlayerLoop.quit && (line = Console.ReadLine()) != null;)
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot run '" + line + "': " + e.Message);
			}
	}

	public static void Start(string scene)
	{
		// Set first so float.Parse and double.Parse read "1.5" with a dot on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerLoop.buildOrder = Scenes.buildOrder;
		PlayerLoop.build = Scenes.Build;
		PlayerLoop.Start(scene);
	}

	// Names with spaces are written in single quotes: 'Sport Coupe'.
	public static void Run(string line)
	{
		// A quoted run or a run of non-spaces makes one token, and the quotes are trimmed. For
		// example, set 'Sport Coupe' AICarScript.maxSteer 20 gives four tokens.
		var a = Regex.Matches(line, @"'[^']*'|\S+").Select(m => m.Value.Trim('\'')).ToArray();
		if (a.Length == 0)
			return;
		// A missing argument throws IndexOutOfRangeException and a bad number throws
		// FormatException. Main reports both.
		switch (a[0])
		{
			case "wait":
				Frames(int.Parse(a[1]));
				break;
			case "click":
				// Pressed for one frame, then released for one frame.
				Mouse(true, Point(a[1], a[2]));
				Mouse(false, Point(a[1], a[2]));
				break;
			case "drag":
				Vector3 from = Point(a[1], a[2]), to = Point(a[3], a[4]);
				// Five held frames at 0, 1/4, 1/2, 3/4 and all of the way, then the release at the
				// end. For example, x from 0 to 100 visits 0, 25, 50, 75 and 100.
				for (var i = 0; i <= 4; i++)
					Mouse(true, from + (to - from) * (i / 4f));
				Mouse(false, to);
				break;
			case "touch":
				Input.mousePosition = Point(a[2], a[3]);
				// The phase is given by name, such as Began or Ended. The touch lasts one frame
				// and is then cleared.
				Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(a[1]), position = new Vector2(Input.mousePosition.x, Input.mousePosition.y) } };
				Frames(1);
				Input.touches = new Touch[0];
				break;
			case "key":
				var key = Enum.Parse<KeyCode>(a[1]);
				// Held for the given number of frames, then one more frame with the key up.
				Input.held.Add(key);
				Frames(int.Parse(a[2]));
				Input.held.Remove(key);
				Frames(1);
				break;
			case "trigger":
				// Each object gets the other's collider.
				PlayerLoop.Send(Find(a[1]), "OnTriggerEnter", Find(a[2]).GetComponent<Collider>());
				PlayerLoop.Send(Find(a[2]), "OnTriggerEnter", Find(a[1]).GetComponent<Collider>());
				break;
			case "collide":
				Collide(Find(a[1]), Find(a[2]));
				Collide(Find(a[2]), Find(a[1]));
				break;
			case "set":
				// The value is parsed to the member's type. See Parse for the forms it accepts.
				var (target, member) = Member(a[1], a[2]);
				if (member is FieldInfo field)
					field.SetValue(target, Parse(a[3], field.FieldType));
				else
					((PropertyInfo)member).SetValue(target, Parse(a[3], ((PropertyInfo)member).PropertyType));
				break;
			case "get":
				// With only a name, prints whether the object is active in the hierarchy.
				if (a.Length == 2)
				{
					Console.WriteLine(a[1] + " active: " + Find(a[1]).activeInHierarchy);
					break;
				}
				var (owner, read) = Member(a[1], a[2]);
				Console.WriteLine(a[1] + " " + a[2] + " = " + Value(owner, read));
				break;
			case "screen":
				foreach (var drawn in GUI.drawn)
					Console.WriteLine(drawn);
				break;
			default:
				Console.WriteLine("unknown command: " + a[0]);
				break;
		}
	}

	static void Frames(int count)
	{
		// Stops early once a frame sets quit.
		for (var i = 0; i < count && !PlayerLoop.quit; i++)
			PlayerLoop.Frame();
	}

	// Screen points are given with their origin top-left, as `screen` prints them.
	static Vector3 Point(string x, string y) => new Vector3(float.Parse(x), Screen.height - float.Parse(y), 0);

	static void Mouse(bool held, Vector3 position)
	{
		// Set before the frame runs, so scripts see the new state during that frame.
		Input.mouseHeld = held;
		Input.mousePosition = position;
		Frames(1);
	}

	// The first object of that name, active or not.
	public static GameObject Find(string name) => PlayerLoop.objects.First(o => o.name == name);

	// B hits A: A's scripts get the collision, with B's collider and a contact point at B.
	static void Collide(GameObject a, GameObject b) =>
		PlayerLoop.Send(a, "OnCollisionEnter", new Collision { collider = b.GetComponent<Collider>(), contacts = new[] { new ContactPoint { point = b.transform.position } } });

	// COMPONENT.MEMBER on the object, as the inspector shows it; further .MEMBERs follow references.
	static (object, MemberInfo) Member(string name, string path)
	{
		// The first part is a component type name. At least one member must follow it, or member
		// stays null.
		var parts = path.Split('.');
		object owner = Find(name).GetComponent(parts[0]);
		MemberInfo member = null;
		foreach (var part in parts.Skip(1))
		{
			// Each step after the first reads the previous member. For example,
			// AICarScript.wheelFL.steerAngle returns the wheel collider and its steerAngle.
			if (member != null)
				owner = Value(owner, member);
			// Private members are reachable too, and a field wins over a property of the same
			// name.
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			member = (MemberInfo)owner.GetType().GetField(part, flags) ?? owner.GetType().GetProperty(part, flags);
		}
		return (owner, member);
	}

	static object Value(object owner, MemberInfo member) => member is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);

	static object Parse(string text, Type type)
	{
		if (type == typeof(bool))
			return bool.Parse(text);
		if (type == typeof(Vector3))
		{
			// Written "x,y,z". Fewer than three parts throws.
			var v = text.Split(',').Select(float.Parse).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		// Any other type goes through double. For example, "2.5" set on an int gives 2, because
		// Convert rounds halves to even.
		return Convert.ChangeType(double.Parse(text), type);
	}
}
