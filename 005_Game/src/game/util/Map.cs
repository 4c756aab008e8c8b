using System.Collections.Generic;

namespace game.util
{
	/// <summary>
	/// 泛型映射表。
	/// </summary>
	public class Map<K, V> : Dictionary<K, V>
	{
	}
}
