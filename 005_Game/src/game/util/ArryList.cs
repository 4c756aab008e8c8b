using System.Collections.Generic;

namespace game.util
{
	/// <summary>
	/// 列表，push 即 Add（AS3 风格）。
	/// </summary>
	public class ArryList<T> : List<T>
	{
		public void push(T item) {
			Add(item);
		}
	}
}
