// Stand-in for Unity's static services (Time, Debug, Resources, PlayerPrefs, Screen, Application, Input and others), written for this project.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Frame.now; } }
		public static float deltaTime { get { return Frame.Step; } }
		// The frame clock as well, so that tests can fast-forward.
		public static float realtimeSinceStartup { get { return (float)Frame.now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
		public static void Break() { }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// A text asset from a Resources folder when its file exists; else, the art being missing, a blank texture or shader
		// (by the folders the game keeps them in) or a blank placeholder prefab, named after the path's last part.
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object o) && o != null) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			string file = FindFile(path);
			if (file != null) o = new TextAsset(File.ReadAllBytes(file)) { name = name };
			else if (path.StartsWith("shader/")) o = new Shader { name = name };
			else if (IsTexture(path) && !Listed(path)) o = new Texture2D { name = name };
			else {
				GameObject go = new GameObject(name, true);
				go.placeholder = true;
				Prefab(go, path);
				o = go;
			}
			loaded[path] = o;
			return o;
		}

		static Dictionary<string, string[]> prefabs;

		// The scripts, tag and children a prefab carries, from the game's Resources/prefabs.txt
		// ("path<TAB>Script,Script<TAB>tag<TAB>child/path,child/path<TAB>wiring"; "-" for none): the children its code walks over,
		// and what its inspector set (see Wire).
		// A path listed in prefabs.txt is a prefab, also in the folders that otherwise hold textures.
		static bool Listed(string path)
		{
			Prefab(null, null);
			return prefabs.ContainsKey(path);
		}

		static void Prefab(GameObject go, string path)
		{
			if (prefabs == null) {
				prefabs = new Dictionary<string, string[]>();
				string file = FindFile("prefabs");
				if (file != null)
					foreach (string line in File.ReadAllLines(file))
						if (line.Length > 0 && !line.StartsWith("#")) prefabs[line.Split('\t')[0]] = line.Split('\t');
			}
			if (path == null || !prefabs.TryGetValue(path, out string[] p)) return;
			foreach (string script in p[1].Split(',')) if (script != "-") go.AddComponent(script.Trim());
			if (p.Length > 2 && p[2] != "-") go.tag = p[2];
			// a child listed with a trailing '/' (a grid) holds only the children listed under it: Find under it is strict
			if (p.Length > 3 && p[3] != "-")
				foreach (string child in p[3].Split(',')) go.transform.Find(child.TrimEnd('/')).gameObject.placeholder &= !child.EndsWith("/");
			if (p.Length > 4) foreach (string wire in p[4].Split(',')) Wire(go, wire.Trim());
		}

		// What the prefab's inspector set: "child/path:Script" puts the script on the child ("." is the prefab itself);
		// "child/path:Script.field=value" also sets its field, to the GameObject (Transform, component) at "@child/path" ("@a|@b" an
		// array of them) or a plain value.
		static void Wire(GameObject go, string wire)
		{
			// "!child/path": the child starts inactive
			if (wire.StartsWith("!")) { go.transform.Find(wire.Substring(1)).gameObject.SetActive(false); return; }
			int colon = wire.IndexOf(':'), eq = wire.IndexOf('=');
			string path = wire.Substring(0, colon), script = eq < 0 ? wire.Substring(colon + 1) : wire.Substring(colon + 1, wire.LastIndexOf('.', eq) - colon - 1);
			GameObject target = path == "." ? go : go.transform.Find(path).gameObject;
			Component c = target.GetComponent(script) ?? target.AddComponent(script);
			if (eq < 0) return;
			System.Reflection.FieldInfo f = c.GetType().GetField(wire.Substring(colon + script.Length + 2, eq - colon - script.Length - 2),
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			string value = wire.Substring(eq + 1);
			object v = value;
			if (value.StartsWith("@")) {
				// "@a|@b" fills an array field
				string[] refs = value.Split('|');
				Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				Array items = Array.CreateInstance(t, refs.Length);
				for (int i = 0; i < refs.Length; i++) {
					GameObject o = refs[i] == "@." ? go : go.transform.Find(refs[i].Substring(1)).gameObject;
					items.SetValue(t == typeof(GameObject) ? o : t == typeof(Transform) ? o.transform : (object)o.GetComponent(t), i);
				}
				v = f.FieldType.IsArray ? items : items.GetValue(0);
			}
			else if (f.FieldType.IsEnum) v = Enum.Parse(f.FieldType, value);
			else v = Convert.ChangeType(value, f.FieldType);
			f.SetValue(c, v);
		}

		static bool IsTexture(string path)
		{
			foreach (string dir in new[] { "Icons/", "Qkungfu/Textures", "UI/texture/", "Juqing/JuQingRenWuPiture/", "roleShow/" })
				if (path.StartsWith(dir)) return true;
			return path.StartsWith("role/") && !path.EndsWith("_model");
		}

		static string FindFile(string path)
		{
			List<string> roots = new List<string> { Path.Combine(AppContext.BaseDirectory, "Resources") };
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
				if (Directory.Exists(Path.Combine(d.FullName, "005_Game", "Resources"))) { roots.Add(Path.Combine(d.FullName, "005_Game", "Resources")); break; }
			foreach (string root in roots)
				foreach (string ext in new[] { ".txt", ".xml", ".bytes", "" }) {
					string f = Path.Combine(root, path + ext);
					if (File.Exists(f)) return f;
				}
			return null;
		}

		public static void UnloadUnusedAssets() { }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// Set by Quit; the host stops its frame loop when it sees it.
		public static bool QuitRequested;
		public static void Quit() { QuitRequested = true; }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : layerName == "UI" ? 5 : 8; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Handheld
	{
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("(movie " + path + " not played)");
		}
	}
}
