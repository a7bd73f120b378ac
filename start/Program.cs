// The start program: the host's part of the game. It builds scene 0 (the studio splash), which
// loads scene 1 (the game) by itself, then reads the player's "taps" from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = Game.PrefsPathFrom(args);
		if (prefs == null) return 2;
		Game.Start(prefs);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string output = Commands.Run(line);
			if (output.Length > 0) Console.WriteLine(output);
		}
		return 0;
	}
}

/// <summary>Starting the game, shared by Program.Main and the tests.</summary>
public static class Game
{
	public const string PrefsEnvironmentVariable = "GAME_PREFS";

	/// <summary>~/.game_prefs.</summary>
	public static string DefaultPrefsPath()
	{
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game_prefs");
	}

	/// <summary>
	/// The PlayerPrefs file: "--prefs FILE" (or "--prefs=FILE"), else $GAME_PREFS, else the default
	/// file. Returns null (after printing why) on a bad command line.
	/// </summary>
	public static string PrefsPathFrom(string[] args)
	{
		string path = null;
		for (int i = 0; i < args.Length; i++)
		{
			string a = args[i];
			if (a == "--prefs")
			{
				if (i + 1 >= args.Length) { Console.Error.WriteLine("--prefs needs a file name"); return null; }
				path = args[++i];
			}
			else if (a.StartsWith("--prefs="))
			{
				path = a.Substring("--prefs=".Length);
			}
			else if (a == "--help" || a == "-h")
			{
				Console.WriteLine("usage: start [--prefs FILE]   (or GAME_PREFS=FILE; default " + DefaultPrefsPath() + ")");
				Console.WriteLine("then one command a line on standard input: wait S | Type.method [arg] | show");
				return null;
			}
			else
			{
				Console.Error.WriteLine("unknown option: " + a);
				return null;
			}
		}
		if (string.IsNullOrEmpty(path)) path = Environment.GetEnvironmentVariable(PrefsEnvironmentVariable);
		if (string.IsNullOrEmpty(path)) path = DefaultPrefsPath();
		return path;
	}

	/// <summary>Forgets any previous engine state, sets the prefs file, registers both scenes and loads scene 0.</summary>
	public static void Start(string prefsPath)
	{
		Host.Reset();
		// A start is a new process: the game's static fields begin at their defaults again (else
		// sponsor.isOnGame, left true by a previous start, keeps scene 0 from loading the game).
		sponsor.isOnGame = false;
		sponsor.hasInternetConnection = false;
		GameVars.isDoneInjectTutorial = false;
		GameVars.gameOverCount = 0;
		Manager.isMute = false;
		SoundZombyManager.bagongSakayCounter = 0;
		Host.PrefsPath = prefsPath;
		Scenes.Register();
		Host.LoadScene(0);
	}
}

/// <summary>The command loop's commands, usable in-process by the tests.</summary>
public static class Commands
{
	/// <summary>
	/// Runs one command line and returns what it prints (without a final newline; "" for none):
	/// "wait S", "show", or "Type.method [arg]". Blank lines and lines starting with # are ignored.
	/// </summary>
	public static string Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return "";
		string command = line, arg = null;
		int space = line.IndexOfAny(new char[] { ' ', '\t' });
		if (space > 0)
		{
			command = line.Substring(0, space);
			arg = line.Substring(space + 1).Trim();
			if (arg.Length == 0) arg = null;
		}
		if (command == "wait") return Wait(arg);
		if (command == "show") return arg == null ? Show() : "show takes no argument";
		int dot = command.IndexOf('.');
		if (dot > 0 && dot < command.Length - 1)
			return Call(command.Substring(0, dot), command.Substring(dot + 1), arg);
		return "unknown command: " + line;
	}

	static string Wait(string arg)
	{
		float s;
		if (arg == null || !float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out s) || s < 0)
			return "wait needs a number of seconds";
		try
		{
			Host.Run(s);
		}
		catch (Exception e)
		{
			return "exception during wait: " + OneLine(e);
		}
		return "";
	}

	/// <summary>
	/// What is on screen: one line "path: text" for each active object that carries a Text, then
	/// "screens: ..." naming the active direct children of the UI roots.
	/// </summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (Text t in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
		{
			sb.Append(PathOf(t.transform)).Append(": ").Append(Flat(t.text)).Append('\n');
		}
		List<string> screens = new List<string>();
		foreach (GameObject root in Scenes.UIRoots)
		{
			if (root == null || !root.activeInHierarchy) continue;
			for (int i = 0; i < root.transform.childCount; i++)
			{
				GameObject c = root.transform.GetChild(i).gameObject;
				if (c.activeSelf) screens.Add(c.name);
			}
		}
		sb.Append("screens: ").Append(string.Join(", ", screens.ToArray()));
		return sb.ToString();
	}

	// Reached in the game only from the billing plug-in's paid answer or a watched ad's reward.
	static readonly string[] PaidOnly = { "InAppPurchase.onSuccess", "InAppPurchase.onRestored", "InAppPurchase.successOnBuyDucks50000", "InAppPurchase.succesOnBuyDucks250000", "InAppPurchase.successOnBuyMinigun", "InAppPurchase.successOnBuySniper", "InAppPurchase.setToRemoveAds", "Upgrades.showRewardNotification" };

	/// <summary>
	/// Calls the public method of the scene's component of that type, as a button's onClick does:
	/// no argument, or one int, float or string argument.
	/// </summary>
	public static string Call(string typeName, string methodName, string arg)
	{
		if (Array.IndexOf(PaidOnly, typeName + "." + methodName) >= 0) return typeName + "." + methodName + " is not a player's command: only a paid purchase or a watched ad reaches it";
		Type type = FindType(typeName);
		if (type == null) return "unknown type: " + typeName;
		UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(type);
		if (target == null) return "no active " + typeName + " in the scene";

		MethodInfo method = null;
		object[] args = null;
		string why = null;
		foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
		{
			if (m.Name != methodName || m.IsGenericMethod) continue;
			ParameterInfo[] ps = m.GetParameters();
			if (arg == null)
			{
				if (ps.Length == 0) { method = m; args = new object[0]; break; }
			}
			else if (ps.Length == 1)
			{
				object value;
				if (!Convert(arg, ps[0].ParameterType, out value)) { why = "cannot pass \"" + arg + "\" as " + ps[0].ParameterType.Name; continue; }
				args = new object[] { value };
				method = m;
				break;
			}
		}
		if (method == null)
		{
			if (why != null) return typeName + "." + methodName + ": " + why;
			return "unknown method: " + typeName + "." + methodName + (arg == null ? "()" : "(arg)");
		}
		try
		{
			object result = method.Invoke(target, args);
			if (method.ReturnType != typeof(void)) return typeName + "." + methodName + " = " + Flat(result == null ? "null" : result.ToString());
		}
		catch (TargetInvocationException e)
		{
			return "exception in " + typeName + "." + methodName + ": " + OneLine(e.InnerException ?? e);
		}
		catch (Exception e)
		{
			return "exception in " + typeName + "." + methodName + ": " + OneLine(e);
		}
		return "";
	}

	static bool Convert(string s, Type t, out object value)
	{
		value = null;
		if (t == typeof(string)) { value = s; return true; }
		if (t == typeof(int)) { int i; if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) { value = i; return true; } return false; }
		if (t == typeof(float)) { float f; if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) { value = f; return true; } return false; }
		return false;
	}

	/// <summary>A type by name from the game's assembly, the stand-ins' assembly or this one.</summary>
	public static Type FindType(string name)
	{
		Assembly[] assemblies = new Assembly[] { typeof(Manager).Assembly, typeof(GameObject).Assembly, typeof(Commands).Assembly };
		foreach (Assembly a in assemblies)
		{
			foreach (Type t in a.GetTypes())
			{
				if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
			}
		}
		return null;
	}

	public static string PathOf(Transform t)
	{
		string path = t.gameObject.name;
		for (Transform p = t.parent; p != null; p = p.parent) path = p.gameObject.name + "/" + path;
		return path;
	}

	static string Flat(string s)
	{
		if (s == null) return "";
		return s.Replace("\r", "").Replace("\n", "\\n");
	}

	static string OneLine(Exception e)
	{
		string where = "";
		if (e.StackTrace != null)
		{
			foreach (string l in e.StackTrace.Split('\n'))
			{
				string x = l.Trim();
				if (x.Length > 0) { where = " (" + x + ")"; break; }
			}
		}
		return Flat(e.GetType().Name + ": " + e.Message + where);
	}
}
