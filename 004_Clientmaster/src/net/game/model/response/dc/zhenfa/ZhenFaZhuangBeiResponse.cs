/*
 * Reply handler for equipping a formation: success only logs, while a fault shows the server's
 * language message in a system window.
 */
using com.game.net;
using game.log;
using game.util;

namespace com.game.net.game.model.response.dc.zhenfa
{
    public class ZhenFaZhuangBeiResponse : BaseResponse
    {

        public override void onFault(IByteBuffer data)
        {

            LanguageData info = LanguageKit.getLanguageReponse(data);
            Log.log("进入游戏 error:");
            NoticeManager.sendSysWindow(info);
        }
        public override void onSuccess(IByteBuffer data)
        {
            Log.log("阵法装备返回");
        }
    }
}
