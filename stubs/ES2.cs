// Stand-in for Easy Save 2 (ES2): values saved by key to one file in
// Application.persistentDataPath, so that a save outlives the run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class ES2InvalidDataException : Exception
{
	public ES2InvalidDataException(string message) : base(message) { }
}

/// <summary>
/// Every key shares the one save.es2 file here, while an Easy Save 2 key names a file of its own,
/// optionally with a tag.
/// </summary>
public static class ES2
{
	static string FilePath { get { return Path.Combine(Application.persistentDataPath, "save.es2"); } }

	static Dictionary<string, JsonElement> Read()
	{
		if (!File.Exists(FilePath)) return new Dictionary<string, JsonElement>();
		try { return JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)); }
		catch (JsonException e) { throw new ES2InvalidDataException("The save file is not valid: " + e.Message); }
	}

	public static void Save<T>(T value, string key)
	{
		Dictionary<string, JsonElement> data = Read();
		data[key] = JsonSerializer.SerializeToElement(value);
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath, JsonSerializer.Serialize(data));
	}

	public static bool Exists(string key) { return Read().ContainsKey(key); }

	public static T Load<T>(string key)
	{
		JsonElement element;
		if (!Read().TryGetValue(key, out element)) throw new ES2InvalidDataException("No data exists for the key '" + key + "'.");
		try { return element.Deserialize<T>(); }
		catch (JsonException) { throw new ES2InvalidDataException("The data for the key '" + key + "' is not a " + typeof(T).Name + "."); }
	}

	public static T[] LoadArray<T>(string key) { return Load<T[]>(key); }
}
