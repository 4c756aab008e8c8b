namespace com.game.net
{
	/// <summary>
	/// 连接的编码器（握手后由 CodeKitService 设置）。帧本身不编码，调用方不用它的成员。
	/// </summary>
	public interface ICodeKit
	{
	}
}
