/*
 * Passes the notification body, which must be an ArryList<ServerList>, to the main UI's ShowCG.
 */
using com.game.common.game.model.vo.system;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 网页登录拿到服务器列表后（SERVERLIST）：交给主界面，先播开场 CG，再在登录界面列出服务器。
/// </summary>
public class ServerListCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		GUIManage.Instance.Main.ShowCG((ArryList<ServerList>)notification.Body);
	}
}
