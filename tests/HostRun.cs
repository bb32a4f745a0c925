using System;
using System.Diagnostics;
using System.IO;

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
