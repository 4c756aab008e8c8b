/*
 * Handles replies to the debug send: a fault shows the server's language text in a system window
 * and logs an error line, while success only logs.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net;
using game.util;
using game.log;

namespace game.controller.net.debug
{
    public class SendDebugDCResponse : BaseResponse
    {
        public SendDebugDCResponse() { }

        public override void onFault(IByteBuffer data)
        {
            LanguageData titleData = LanguageKit.getLanguageReponse(data);

            NoticeManager.sendSysWindow(titleData);
            
            Log.log("BaseResponse error:");
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.log("接收消息成功");
        }
    }
}
