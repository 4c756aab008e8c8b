/*
 * Handles the reply to a ZhenFaLvUpCommand request. On failure it shows the server's language
 * message in a system window and hides the loading indicator; on success it reads one byte and
 * forwards it as a bool to ZHENFA_FACADE.
 */
using com.game.net;
using game.util;
using PureMVC.Patterns;

public class ZhenFaLvUpResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
        LanguageData a = LanguageKit.getLanguageReponse(data);
        NoticeManager.sendSysWindow(a);
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        int returnNum = data.readByte();
        // Only the byte value 1 counts as success; 0 or any other value sends false with
        // ZHENFA_LVUPRETURN.
        bool isSuccess = (returnNum == 1 ? 1 : 0) != 0;
        PureMVC.Patterns.Facade.GetInstance("ZHENFA_FACADE").SendNotification("ZHENFA_LVUPRETURN", isSuccess);
     
    }
}
