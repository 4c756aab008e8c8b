namespace com.game.net
{
	/// <summary>
	/// 网络命令共用的通知名（PopControl 处理）。
	/// </summary>
	public class Command
	{
		public const string SHOW_HIDE_LOADING = "SHOW_HIDE_LOADING";
	}
}
