/*
 * Reply handler for a formation request: success reads nothing from the buffer, and a fault logs
 * and shows the server's language message in a system window.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade.app;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.util;
using com.game.net;
using game.log;

namespace com.game.net.game.model.response.dc.zhenfa {

    public class ZhenFaResponse : BaseResponse {


        public override void onFault(IByteBuffer data) {
            LanguageData info = LanguageKit.getLanguageReponse(data);
            Log.log("进入游戏 error:");
            NoticeManager.sendSysWindow(info);
        }

        public override void onSuccess(IByteBuffer data) {
        }
    }
}
