/*
 * Switches to the role selection screen by sending CHANGE_TO_SELECT_ROLE to the application
 * facade; the notification body is ignored.
 */
using game.facade;
using game.facade.app;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace game.controller.login
{
	/// <summary>
	/// 去创建门派：转到选择（创建）角色的界面。
	/// </summary>
	public class CreateCommand : NetBaseCommand
	{
		public override void execute(INotification notification) {
			Facade.GetInstance(GameFacade.APPLICATION_FACADE).SendNotification(ApplicationCMD.CHANGE_TO_SELECT_ROLE);
		}
	}
}
