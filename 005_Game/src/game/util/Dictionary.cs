using System.Collections;

namespace game.util
{
	/// <summary>
	/// 非泛型字典（AS3 风格）：键不存在时读出 null。
	/// </summary>
	public class Dictionary : Hashtable
	{
		public override object this[object key] {
			get { return key == null ? null : base[key]; }
			set { base[key] = value; }
		}
	}
}
