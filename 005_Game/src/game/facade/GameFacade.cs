/*
 * Base facade keyed by string, plus a factory that picks the concrete class for each key.
 * NET_FACADE gets NetFacade, DATA_FACADE gets DataFacade, and any other key gets a plain
 * GameFacade.
 */
using PureMVC.Patterns;

namespace game.facade
{
	/// <summary>
	/// 游戏的门面：各模块按键取得（Facade.GetInstance(key)）。
	/// 网络门面是 NetFacade，数据门面是 DataFacade，其余是 GameFacade。
	/// </summary>
	public class GameFacade : Facade
	{
		public const string NET_FACADE = "NET_FACADE";
		public const string POP_FACADE = "POP_FACADE";
		public const string DATA_FACADE = "DATA_FACADE";
		public const string LOGIN_FACADE = "LOGIN_FACADE";
		public const string FIRSTDISCIPLE_FACADE = "FIRSTDISCIPLE_FACADE";
		public const string APPLICATION_FACADE = "APPLICATION_FACADE";

		public GameFacade(string key) : base(key) {
		}

		/// <summary>
		/// Uses as, so when the facade registered for key is not a GameFacade this returns null
		/// instead of throwing.
		/// </summary>
		public static new GameFacade GetInstance(string key) {
			return Facade.GetInstance(key) as GameFacade;
		}

		/// <summary>门面工厂：启动时交给 Facade.FacadeFactory。</summary>
		public static Facade CreateFacade(string key) {
			if (key == NET_FACADE) return new game.facade.net.NetFacade();
			if (key == DATA_FACADE) return new game.facade.data.DataFacade();
			return new GameFacade(key);
		}
	}
}
