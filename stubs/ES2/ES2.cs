// Stand-in for Easy Save 2: a path is "file" or "file?tag=name"; a file holds many tags, written as
// JSON by Json.NET, in Application.persistentDataPath.
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class ES2
{
	static string FullPath(string file)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		return Path.Combine(Application.persistentDataPath, file);
	}

	static string[] Split(string path)
	{
		return path.Split(new[] { "?tag=" }, StringSplitOptions.None);
	}

	static JObject Read(string file)
	{
		return File.Exists(FullPath(file)) ? JObject.Parse(File.ReadAllText(FullPath(file))) : new JObject();
	}

	public static void Save<T>(T value, string path)
	{
		string[] parts = Split(path);
		JObject tags = Read(parts[0]);
		tags[parts[1]] = JToken.FromObject(value);
		File.WriteAllText(FullPath(parts[0]), tags.ToString());
	}

	public static T Load<T>(string path)
	{
		string[] parts = Split(path);
		return LoadAll(parts[0]).Load<T>(parts[1]);
	}

	public static bool Exists(string path)
	{
		string[] parts = Split(path);
		return File.Exists(FullPath(parts[0])) && (parts.Length == 1 || LoadAll(parts[0]).TagExists(parts[1]));
	}

	public static void Delete(string path)
	{
		File.Delete(FullPath(Split(path)[0]));
	}

	public static byte[] LoadRaw(string file)
	{
		return File.ReadAllBytes(FullPath(file));
	}

	public static void SaveRaw(byte[] bytes, string file)
	{
		File.WriteAllBytes(FullPath(file), bytes);
	}

	public static ES2Data LoadAll(string file)
	{
		return new ES2Data(Read(file));
	}
}

public class ES2Data
{
	JObject tags;

	public ES2Data(JObject tags)
	{
		this.tags = tags;
	}

	public bool TagExists(string tag)
	{
		return tags[tag] != null;
	}

	public T Load<T>(string tag)
	{
		return tags[tag].ToObject<T>();
	}
}
