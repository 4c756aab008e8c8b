/*
 * Reads every .txt under Resources/config once, keeps each file's text under its file name, and
 * passes its lines to the top-level type of the same name through that type's static getSelf and
 * then its instance init(string[]). The map sits in a static field, so later calls return the same
 * map without reading the disk again.
 */
using System;
using System.IO;
using System.Reflection;
using game.util;

namespace com.config
{
	/// <summary>
	/// 读配置表：Resources/config 下每个 <表类名>.txt（两行表头，一行一条，列用 tab 分隔），
	/// 交给同名表类的 getSelf().init(行)，并把文件内容按表名放进返回的表（TxtsProxy 的 configMap）。
	/// 还没有进入程序的表类，它的文件先跳过。
	/// </summary>
	public class GameConfigLoader
	{
		private static HashMap configMap;

		public static HashMap load(ref HashMap indexMap)
		{
			if (configMap != null)
			{
				return configMap;//只在开始时读一次
			}
			configMap = new HashMap();
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", "config");
			foreach (string file in Directory.GetFiles(dir, "*.txt"))
			{
				string name = Path.GetFileNameWithoutExtension(file);
				string[] txts = File.ReadAllLines(file);
				// Stored before the type lookup, so files with no matching table class still
				// appear in the map.
				configMap.put(name, string.Join("\n", txts));
				Type type = findTable(name);
				if (type == null)
				{
					continue;
				}
				BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase;
				object table = type.GetMethod("getSelf", flags, Type.EmptyTypes).Invoke(null, null);
				type.GetMethod("init", new Type[] { typeof(string[]) }).Invoke(table, new object[] { txts });
			}
			return configMap;
		}

		private static Type findTable(string name)
		{
			// Matches the simple type name exactly, ignoring namespace, and returns the first
			// top-level type found.
			foreach (Type type in typeof(GameConfigLoader).Assembly.GetTypes())
			{
				if (type.Name == name && !type.IsNested)
				{
					return type;
				}
			}
			return null;
		}
	}
}
