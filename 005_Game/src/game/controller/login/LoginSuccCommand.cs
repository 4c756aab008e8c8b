/*
 * Only marks the shared Login instance as logged in and sends nothing.
 */
using game.model.proxy.roles;
using PureMVC.Interfaces;

namespace game.controller.login
{
	/// <summary>
	/// 登录所需的资源已经准备好：记下已登录。
	/// </summary>
	public class LoginSuccCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			Login.getInstance().login = true;
		}
	}
}
