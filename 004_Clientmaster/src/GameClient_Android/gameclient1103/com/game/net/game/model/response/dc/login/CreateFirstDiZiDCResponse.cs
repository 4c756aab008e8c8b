/*
 * Handles the server's reply to creating the first disciple. A failure is shown to the player as a
 * system window; a success at once asks the net facade to join the game, passing the client
 * version.
 */
using com.game.net.game.controller.net;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.controller.net;
using game.log;
using game.util;
using game.facade;
using game.facade.net;


namespace com.game.net.game.model.response.dc.login
{
    /// <summary>
    /// 收到 数据管理区  成功  ， 响应
    /// </summary>
    public class CreateFirstDiZiDCResponse: BaseResponse
    {

        /// <summary>
        /// 响应失败
        /// </summary>
        public override void onFault(IByteBuffer data)
        {
            LanguageData l= LanguageKit.getLanguageReponse(data);
            Log.log("创建角色 error:");
            NoticeManager.sendSysWindow(l);
        }

        /// <summary>
        /// 响应成功
        /// </summary>
        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("创建首个徒弟成功"); 
            

            Dictionary d = new Dictionary();

            // JION_GAME_C gets the version id under the key "versionid", the same key
            // JionGameDCResponse uses when it sends this notification.
            d["versionid"] = NetInitCommand.VersionID;
           
            (PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE) as INotifier).SendNotification(NetFacadeCMD.JION_GAME_C,d);

        }
    }
}
