/*
 * Reply handler for an equip level request: success only logs, and failure shows the server's
 * language message in a system window.
 */
using com.game.net;
using game.log;
using game.util;
namespace com.game.net.game.model.response.Equip {
   
     
    class EquipLevelResponse : BaseResponse {

        public override void onFault(IByteBuffer data) {
            LanguageData info = LanguageKit.getLanguageReponse(data);
            Log.log("返回装备技能信息错误:");
            NoticeManager.sendSysWindow(info);
        }
        public override void onSuccess(IByteBuffer data) {
            Log.log("更新弟子装备");
        }
    }
}
