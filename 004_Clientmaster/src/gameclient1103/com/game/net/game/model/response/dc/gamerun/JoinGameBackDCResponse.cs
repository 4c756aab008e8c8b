/*
 * Handles the reply that finishes entering the game. It stores the player's school information,
 * then either ends a reconnection quietly or shows the usual post-login popup. A fault shows the
 * server message and reports it to PingDCResponse through backFault.
 */
using game.log;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using PureMVC.Patterns;
using game.model.proxy.roles;
using PureMVC.Interfaces;
using game.model.service.codeKit;
using game.util;
using com.game.net;
using com.game.net.game.controller.gamerun;

namespace game.model.response.dc.gamerun
{
    class JoinGameBackDCResponse:BaseResponse
    {
        public JoinGameBackDCResponse()
        {
        }
        public override void onFault(IByteBuffer data)
        {
            LanguageData l = LanguageKit.getLanguageReponse(data);
            Log.RuntimeLog("进入游戏 error:" + l);
            NoticeManager.sendSysWindow(l);
            PingDCResponse.getSelf().backFault();
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.RuntimeLog("进入游戏成功 ------------------------------------------------------------- 6");

            // The VO is put into the HERO_PLAYER_INFO proxy before it is filled, so the proxy
            // holds the same object once bytesRead has read the payload into it.
            SchoolInfoVO schoolInfo = new SchoolInfoVO();
            ((Facade)facade.data.DataFacade.GetInstance())
                .RetrieveProxy(ProxyName.HERO_PLAYER_INFO)
                    .Data = schoolInfo;
            schoolInfo.bytesRead(data);

            //if 终极重置！
            if (CodeKitService.NewConnectionSucess && Login.getInstance().isNewConnect && ConnectServerAgainCommand.newGameServerHadRegister)
            {
                // When all three reconnect conditions hold, this reply ends a reconnection.
                // Clearing isNewConnect lets the PingDCResponse reconnect timer see success, hide
                // its loading screen and stop, and the popup notification below is skipped.
                Log.RuntimeLog("终极重置 连接设置！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
                Log.RuntimeLog("---------------------------------------------------------------------------------7"); 
                Login.getInstance().isNewConnect = false;
                ConnectServerAgainCommand.newGameServerHadRegister = false;
                return;
            }
            ((INotifier)Facade.GetInstance(facade.GameFacade.POP_FACADE)).SendNotification( "1", 2);
        }
    }
}
