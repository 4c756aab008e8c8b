/*
 * Registers a GameDataConnect as connection 1, then asks the net facade to connect it to the
 * chosen server's IP and port; registration comes before the connect request, and the notification
 * body must be a ServerList.
 */
using com.game.common.game.model.vo.system;
using game.facade.net;
using game.model.net.clientconnect;
using game.util;
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 选中服务器后连接数据中心（连接 1）；连接成功后握手，再由 CodeKitService 发出登录。
	/// </summary>
	public class ConnectDataCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			ServerList server = (ServerList)notification.Body;
			getConnect().regiestConnect(1u, new GameDataConnect("ConnectDataCommand"));
			Dictionary dic = new Dictionary();
			dic["id"] = 1u;
			dic["ip"] = server.serverIp;
			dic["port"] = server.port;
			netFacade.SendNotification(NetFacadeCMD.CONNNECT_C, dic);
		}
	}
}
