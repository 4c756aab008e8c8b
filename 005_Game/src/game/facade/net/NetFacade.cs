/*
 * Facade registered under NET_FACADE. GetInstance casts, so any other type under that key throws
 * InvalidCastException.
 */
using PureMVC.Patterns;

namespace game.facade.net
{
	/// <summary>
	/// 网络门面：网络命令（NetInitCommand 注册）与连接代理。
	/// </summary>
	public class NetFacade : GameFacade
	{
		public NetFacade() : base(NET_FACADE) {
		}

		public static NetFacade GetInstance() {
			return (NetFacade)Facade.GetInstance(NET_FACADE);
		}
	}
}
