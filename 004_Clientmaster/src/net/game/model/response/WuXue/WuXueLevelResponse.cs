/*
 * Reports a skill level-up result: the server sends one byte, and onSuccess forwards it to
 * WUXUE_FACADE as WUXUE_LEVEL.
 */
using PureMVC.Interfaces;
using com.game.net;

using game.util;
using game.log;

namespace com.game.net.game.model.response.WuXue {
    
    public class WuXueLevelResponse : BaseResponse {

        public override void onFault(IByteBuffer data) {
            LanguageData info = LanguageKit.getLanguageReponse(data);
            Log.log("武学升级返回信息错误:" + info);
            NoticeManager.sendSysWindow(info);
        }
        public override void onSuccess(IByteBuffer data) {
            int _flag = data.readByte();
            // Only a byte of exactly 1 means true; 0, 2 or any other value gives false.
            bool flag = _flag == 1 ? true : false;
            Log.log("武学升级返回");

            PureMVC.Patterns.Facade.GetInstance("WUXUE_FACADE").SendNotification("WUXUE_LEVEL", flag);
        }
    }
}
