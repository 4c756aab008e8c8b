/*
 * Interprets a debug console command whose notification body is an ArrayList. Element 0 is the
 * command word, and later elements are its arguments, consumed in order through the index i. The
 * connect and send commands pack their arguments into a Dictionary and forward it to the network
 * facade. /log writes its argument to the game log, /speed calls LinkProxy, and an unknown word is
 * logged as an error. Several recognized words do nothing.
 */
using com.game.util;
using game.facade.net;
using game.log;
using game.model.netip;
using game.util;
using PureMVC.Interfaces;
namespace game.controller.debug
{
    public class DebugCommand: GameBaseCommand
    {
 
        public DebugCommand()
        {
        }
     
        public override void Execute(INotification notification)
        {
            int i = 0;
            // The body must be an ArrayList or the cast throws, and a command given too few
            // arguments makes arr[i++] throw ArgumentOutOfRangeException.
            System.Collections.ArrayList arr = (System.Collections.ArrayList)notification.Body;
            string cmd = (string)arr[i++];

            Dictionary dic = new Dictionary();

            if (cmd == "/connect")
            {
                //connect    
                log("connect-----------");
                // For a body of ["/connect", host, port], ip and port are stored as the raw
                // elements without any cast, under the keys "ip" and "port".
                dic["ip"] = arr[i++];  
                dic["port"] = arr[i++];

                netFacade.SendNotification(NetFacadeCMD.CONNNECT_C, dic);
            }
            else if (cmd == "/send")
            {
                // Both arguments are cast to string, so a non-string element throws
                // InvalidCastException before anything is sent.
                string type = (string)arr[i++];
                string value = (string)arr[i++];

                //send
                log("send-----------");
                dic["type"] = type;
                dic["value"] = value;
                netFacade.SendNotification(NetFacadeCMD.SEND_DEBUG_C, dic);
            }
            else if (cmd == "/sendDC")
            {
                string type = (string)arr[i++];
                string value = (string)arr[i++];

                //send
                log("sendDC-----------");
                dic["type"] = type;
                dic["value"] = value;
                netFacade.SendNotification(NetFacadeCMD.SEND_DEBUG_DC_C, dic);
            }
            else if (cmd == "/close")
            {
                //close    
                netFacade.SendNotification(NetFacadeCMD.CLOSE_C);
            }
            else if (cmd == "/clear")
            {
            }
            else if (cmd == "/addShower")
            {
               
            }
            else if (cmd == "/moveShower")
            {
               
            }
            else if (cmd == "/removeShower")
            {
             

            }
            else if (cmd == "/log")
            {
                Log.log(arr[i++].ToString());
            }
            else if (cmd == "/skill")
            {

            }
            else if (cmd == "/speed")
            {
                LinkProxy.getSelf().doChongZhi();
            }
            else
            {
                log("error cmd " + cmd);
            }
        }

    }
}
