/*
 * Reads the notification body into a local and stops there, so running this command sends nothing
 * and changes no state.
 */
using PureMVC.Interfaces;
using com.game.net;
using game.controller.net;
using game.util;

namespace game.controller.net.info
{
    /**
     *  信息提示窗口
     */
    public class InfoWinCommand : GameBaseCommand
    {
        public override void execute(INotification notification)
        {
            object data = notification.Body;
            
        }
    }
}
