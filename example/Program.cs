// The engine's part, on a console: boots the game with the version and game flags given on the command line
// (default: Safari2Game AndroidVersion FreeVersion), then runs frames and reads the gamepad, touch and inspector from
// standard input, one command a line:
//   press A|B|X|Y|LeftTopShoulder|RightTopShoulder   a gamepad button (Rewired action), pressed and released (two frames)
//   stick X Y [frames]          the left stick held at X,Y for some frames (13), then let go
//   joystick AXIS VALUE         the touch joystick (ETCInput) held at VALUE
//   click Script.Method [arg]   a touch on a UI button: calls the script's public method, as its OnClick does
//   frames N                    runs N frames (1 if N is left out)
//   show Script.Field[.Member...]    prints a field, or a member of it (field or property), as the inspector shows it
//   set Script.Field[.Member...] VALUE   sets it (number, true/false, text, or x,y,z for a position)
//   move NAME X,Y,Z             puts the named object (Ranger, Jeep, GunAimer ...) at a position, as in the scene view
//   answer RATED|REMIND|DECLINED|CLOSED   answers the open popup
//   quit
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Rewired;
using UnityEngine;

/// <summary>
/// Reads commands until end of input or "quit". A failing command prints its error and the loop
/// goes on with the next line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		var scenes = Scenes.Boot(args);
		EngineHost.Frame();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				Run(scenes, line);
			}
			catch (Exception ex)
			{
				// Reflection calls wrap what the game throws in a TargetInvocationException, so
				// the inner message is the useful one.
				Console.WriteLine("error: " + (ex.InnerException ?? ex).Message);
			}
		}
		// Reached both on quit and at end of input, so preferences changed during the session are
		// written either way.
		PlayerPrefs.Save();
	}

	public static void Run(Scenes scenes, string line)
	{
		// A null separator splits on any whitespace, and runs of spaces give no empty words. A
		// line starting with # is skipped as a note.
		var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		var player = ReInput.players.GetPlayer(0);
		switch (words[0])
		{
			case "press":
				player.Press(words[1]);
				EngineHost.Frames(2);
				break;
			case "stick":
				player.SetAxis("Horizontal", Number(words[1]));
				player.SetAxis("Vertical", Number(words[2]));
				// TVControls reads the stick only every 13th frame on its menu screen and every
				// 12th elsewhere, so 13 frames always include at least one read.
				EngineHost.Frames(words.Length > 3 ? int.Parse(words[3]) : 13);
				// The stick is centred again afterwards; a stick left held would keep moving the
				// selection on every later read.
				player.SetAxis("Horizontal", 0);
				player.SetAxis("Vertical", 0);
				break;
			case "joystick":
				// No frame runs here. The value stays until it is set again, so follow this with
				// frames.
				ETCInput.SetAxis(words[1], Number(words[2]));
				break;
			case "click":
				Click(scenes, words[1], words.Length > 2 ? words[2] : null);
				EngineHost.Frame();
				break;
			case "frames":
				EngineHost.Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
				break;
			case "show":
			{
				var (owner, member) = Member(scenes, words[1]);
				Console.WriteLine(words[1] + " = " + Show(member.Get(owner)));
				break;
			}
			case "set":
			{
				var (owner, member) = Member(scenes, words[1]);
				// The value words are joined again, so text containing spaces arrives whole.
				member.Set(owner, Value(member.Type(), string.Join(" ", words.Skip(2))));
				SetBack(scenes, words[1], owner);
				break;
			}
			case "move":
				// Only the next word is taken, so the position must contain no spaces. An unknown
				// name makes First throw, which Main prints as an error.
				EngineHost.Objects.First(o => o.name == words[1]).transform.position = (Vector3)Value(typeof(Vector3), words[2]);
				break;
			case "answer":
				MobileNativePopups.Answer(Enum.Parse<MNDialogResult>(words[1]));
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	public static void Click(Scenes scenes, string target, string arg)
	{
		var parts = target.Split('.');
		var script = scenes.Find(parts[0]);
		// With no arg only a parameterless method matches; with an arg only a one-parameter method
		// matches. Among overloads with that count, the first one found is called.
		var method = script.GetType().GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
		method.Invoke(script, arg == null ? null : new[] { Value(method.GetParameters()[0].ParameterType, arg) });
	}

	// Follows Script.Field.Member... through fields and properties: the last one's owner and the member itself.
	static (object, MemberInfo) Member(Scenes scenes, string target)
	{
		var parts = target.Split('.');
		object owner = scenes.Find(parts[0]);
		// The loop ends only by return or throw. A target with no dot fails at parts[1].
		for (int i = 1; ; i++)
		{
			var member = owner.GetType().GetMember(parts[i], MemberTypes.Field | MemberTypes.Property,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault()
				?? throw new ArgumentException("no member " + target);
			if (i == parts.Length - 1) return (owner, member);
			owner = member.Get(owner) ?? throw new ArgumentException(string.Join(".", parts.Take(i + 1)) + " is null");
		}
	}

	// A struct that holds the member just set (a position, say) is a copy: it is set back into its own owner, and so on up.
	static void SetBack(Scenes scenes, string target, object value)
	{
		// An owner that is a class was changed in place, which ends the walk. Every path starts at
		// a script, which is a class, so the recursion always stops there. For Script.Pos.x, the
		// changed Vector3 copy is stored back into Script.Pos and then Script ends it.
		if (!value.GetType().IsValueType) return;
		var path = target.Substring(0, target.LastIndexOf('.'));
		var (owner, member) = Member(scenes, path);
		member.Set(owner, value);
		SetBack(scenes, path, owner);
	}

	static object Get(this MemberInfo member, object owner) =>
		member is FieldInfo field ? field.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);

	static void Set(this MemberInfo member, object owner, object value)
	{
		if (member is FieldInfo field) field.SetValue(owner, value);
		else ((PropertyInfo)member).SetValue(owner, value);
	}

	static Type Type(this MemberInfo member) => member is FieldInfo field ? field.FieldType : ((PropertyInfo)member).PropertyType;

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static object Value(Type type, string text)
	{
		if (type == typeof(Vector3))
		{
			// At least three comma-separated numbers are needed; any further ones are ignored.
			var xyz = text.Split(',').Select(Number).ToArray();
			return new Vector3(xyz[0], xyz[1], xyz[2]);
		}
		if (type == typeof(string)) return text;
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static string Show(object value)
	{
		if (value is Array items) return string.Join(", ", items.Cast<object>().Select(Show));
		if (value is GameObject obj) return obj.name + (obj.activeSelf ? " (active)" : " (inactive)");
		if (value is Transform transform) return transform.name + " at " + transform.position;
		return value?.ToString() ?? "null";
	}
}
