namespace game.facade.login
{
	/// <summary>
	/// 登录门面的消息。
	/// </summary>
	public class LoginFacadeCMD
	{
		public const string LOGINBOOLEAN = "LOGINBOOLEAN";//登录数据中心成功
		public const string SELECTFIRSTDISCIPLE = "SELECTFIRSTDISCIPLE";//首次进入游戏，选择第一个弟子
	}
}
