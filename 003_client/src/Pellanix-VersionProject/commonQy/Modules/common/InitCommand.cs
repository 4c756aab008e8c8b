 /*
  * Handles a startup notification by getting the network facade instance and sending it
  * INIT_NET_C; the incoming notification's name and body are not read.
  */
 using game.facade; 
using game.facade.net;

using PureMVC.Interfaces;
using PureMVC.Patterns;
namespace game.controller.init
{
    public class InitCommand : SimpleCommand
    {  
        public InitCommand()
        {
        }
        public override void Execute(INotification notification)
        {

            Facade netFacade = Facade.GetInstance(GameFacade.NET_FACADE);
            netFacade.SendNotification(NetFacadeCMD.INIT_NET_C);
        }
    }
}
