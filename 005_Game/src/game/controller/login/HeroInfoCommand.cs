/*
 * Refreshes player info by sending the join-game notification again through netFacade, with only
 * the client version id under "versionid".
 */
using game.controller.net;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 重新取得玩家（门派）的信息：与进入游戏同一个请求。
	/// </summary>
	public class HeroInfoCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			Dictionary d = new Dictionary();
			d["versionid"] = NetInitCommand.VersionID;
			netFacade.SendNotification(NetFacadeCMD.JION_GAME_C, d);
		}
	}
}
