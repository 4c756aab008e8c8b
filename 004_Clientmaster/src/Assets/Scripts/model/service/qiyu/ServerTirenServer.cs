/*
 * Reads one byte from an incoming message and forwards it as the body of a "SERVER_TIREN"
 * notification on the pop-up facade.
 */
using game.model.vo.HeroPlayer;
using game.facade;
using game.facade.data;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;

public class ServerTirenServer : IService
{

    //定海
    public const int DINGHAO = 0;
    public const int TIREN = 1;


    public void processMessage(IByteBuffer  data)
    {

        int viptype = data.readByte();

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SERVER_TIREN", viptype);
    }
}
