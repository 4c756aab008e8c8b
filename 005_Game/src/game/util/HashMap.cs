/*
 * Wraps a Hashtable. get and getValue do the same lookup and return null for an absent key, so a
 * missing key looks like a stored null.
 */
using System.Collections;

namespace game.util
{
	/// <summary>
	/// 键值表（Java 风格）：键不存在时 get 读出 null。
	/// </summary>
	public class HashMap
	{
		private Hashtable table = new Hashtable();

		public void put(object key, object value) {
			table[key] = value;
		}

		public object get(object key) {
			return table[key];
		}

		public object getValue(object key) {
			return table[key];
		}

		public bool containsKey(object key) {
			return table.ContainsKey(key);
		}
	}
}
