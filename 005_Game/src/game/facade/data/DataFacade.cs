/*
 * Facade registered under DATA_FACADE. GetInstance casts, so any other type under that key throws
 * InvalidCastException.
 */
using PureMVC.Patterns;

namespace game.facade.data
{
	/// <summary>
	/// 数据门面：角色与玩家信息等数据代理。
	/// </summary>
	public class DataFacade : GameFacade
	{
		public DataFacade() : base(DATA_FACADE) {
		}

		public static DataFacade GetInstance() {
			return (DataFacade)Facade.GetInstance(DATA_FACADE);
		}
	}
}
