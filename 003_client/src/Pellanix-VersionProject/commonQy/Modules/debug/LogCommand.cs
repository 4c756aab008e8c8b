/*
 * Writes the notification body's ToString text to the game log; a null body throws
 * NullReferenceException.
 */
using game.log;
using PureMVC.Interfaces;

namespace game.controller.debug
{
    public class LogCommand : GameBaseCommand
    {
        public LogCommand()
        {
        }
        public override void execute(INotification notification)
        {
            Log.log(notification.Body.ToString());
        }
    }
}
