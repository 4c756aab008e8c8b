/*
 * Handles the forge reply. Only a failure does anything: it reads the returned message and shows
 * it in a system window.
 */
using com.game.net;
using game.log;
using game.util;
using game.model.vo.goods;

public class EquipForgeResponse : BaseResponse
{
    override public void onFault(IByteBuffer data)
    {
        LanguageData lanPac = LanguageKit.getLanguageReponse(data);
        Log.log("返回装备技能信息错误:");

        NoticeManager.sendSysWindow(lanPac);
    }

    override public void onSuccess(IByteBuffer data)
    {
    }
}
