using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>Starts the host as a player would and gives back what it printed.</summary>
static class HostRun
{
	static readonly string HostDll = Path.Combine(AppContext.BaseDirectory, "Host.dll");

	public static string NewData() { return Directory.CreateTempSubdirectory("rbr").FullName; }

	/// <summary>A data folder holding a save as an earlier run left it, in the save file's format.</summary>
	public static string Saved(string json)
	{
		string data = NewData();
		File.WriteAllText(Path.Combine(data, "save.es2"), json);
		return data;
	}

	/// <summary>A data folder whose save stands at that stage, with more of the save's JSON fields if given.</summary>
	public static string Stage(int chapter, int level, int stage, string more = "")
	{
		return Saved("{\"chapter\":" + chapter + ",\"level\":" + level + ",\"stage\":" + stage + more + "}");
	}

	public static string SaveFile(string data) { return File.ReadAllText(Path.Combine(data, "save.es2")); }

	/// <summary>A saved array for stages 1 to 60 (slot 0 unused), as JSON.</summary>
	public static string Slots(Func<int, int> value)
	{
		var slots = new int[61];
		for (int i = 1; i <= 60; i++) slots[i] = value(i);
		return "[" + string.Join(",", slots) + "]";
	}

	public static string Run(string arguments, params string[] commands)
	{
		var start = new ProcessStartInfo("dotnet", "\"" + HostDll + "\" " + arguments)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false,
			WorkingDirectory = AppContext.BaseDirectory,
		};
		using (Process host = Process.Start(start))
		{
			foreach (string command in commands) host.StandardInput.WriteLine(command);
			host.StandardInput.Close();
			string output = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return output;
		}
	}

	/// <summary>What each look printed, in order, each from its "scene" line on.</summary>
	public static string[] Looks(string output)
	{
		string[] parts = ("\n" + output).Split("\nscene ");
		string[] looks = new string[parts.Length - 1];
		for (int i = 1; i < parts.Length; i++) looks[i - 1] = "scene " + parts[i];
		return looks;
	}

	/// <summary>What the last look printed.</summary>
	public static string LastLook(string output)
	{
		string[] looks = Looks(output);
		return looks[looks.Length - 1];
	}
}

/// <summary>
/// The host started inside the test, for a test that must make a call of its own between the
/// player's commands (a store that completes a purchase, the engine's part of a click). Each one
/// loads the game into a context of its own, so that it starts as fresh as a new process.
/// </summary>
[Collection("Live host")]
public abstract class LiveHostTest { }

[CollectionDefinition("Live host", DisableParallelization = true)]
public class LiveHostCollection { }

sealed class LiveHost : IDisposable
{
	sealed class Context : System.Runtime.Loader.AssemblyLoadContext
	{
		public Context() : base(true) { }

		protected override System.Reflection.Assembly Load(System.Reflection.AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return name.Name == "Host" || name.Name == "Assembly-CSharp" || name.Name == "Stubs" ? LoadFromAssemblyPath(path) : null;
		}
	}

	readonly Context context = new Context();
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public LiveHost(string arguments)
	{
		Console.SetOut(output);
		Call("Program", "Start", (object)arguments.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	/// <summary>What the host printed so far.</summary>
	public string Output { get { return output.ToString(); } }

	public void Run(params string[] commands)
	{
		foreach (string command in commands) Call("Program", "Run", command);
	}

	/// <summary>What a look prints now.</summary>
	public string Look()
	{
		Run("look");
		return HostRun.LastLook(Output);
	}

	/// <summary>A static method of the game, the host or a stand-in, by type and name.</summary>
	public object Call(string typeName, string method, params object[] args)
	{
		return Type(typeName).GetMethod(method, Array.ConvertAll(args, a => a.GetType())).Invoke(null, args);
	}

	/// <summary>A type of the game, the host or a stand-in, by name.</summary>
	public Type Type(string typeName)
	{
		context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		foreach (System.Reflection.Assembly assembly in context.Assemblies)
		{
			Type type = assembly.GetType(typeName);
			if (type != null) return type;
		}
		throw new ArgumentException("no type " + typeName);
	}

	/// <summary>The live object of that type in the scene, to read or call as the test needs.</summary>
	public dynamic Find(string typeName)
	{
		return Call("UnityEngine.Object", "FindObjectOfType", Type(typeName));
	}

	/// <summary>The stage as it runs with no zombie, for a test of something else: the spawner never hears its start.</summary>
	public void NoZombies() { Find("EnemySpawner").enabled = false; }

	public void Dispose()
	{
		Call("UnityEngine.Engine", "Quit");
		Console.SetOut(console);
		context.Unload();
	}
}
