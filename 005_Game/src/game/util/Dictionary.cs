/*
 * Hides the base indexer so reading a null or absent key returns null. Writes still go through the
 * base indexer.
 */
using System.Collections.Generic;

namespace game.util
{
	/// <summary>
	/// 非泛型字典（AS3 风格）：键不存在时读出 null。
	/// </summary>
	public class Dictionary : Dictionary<object, object>
	{
		public new object this[object key] {
			get {
				object value;
				return key != null && TryGetValue(key, out value) ? value : null;
			}
			set { base[key] = value; }
		}
	}
}
