/*
 * Runs once the scene has loaded: it sends the enter-game request on the network facade and then
 * invokes the login-finished callback given at construction.
 */
using game.controller;
using game.facade;
using game.facade.data;
using game.facade.net;
using game.log;
using game.model.proxy;
using game.view;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace com.game.common
{
    class LoadfinishCommand:GameBaseCommand
    {
        private DirectLogin.LoginFinish loginFinish;
        public LoadfinishCommand(DirectLogin.LoginFinish loginFinish)
        {
            this.loginFinish = loginFinish;
        }
        public override void Execute(INotification notification)
        {
            Log.log("加载场景完毕");

            //进入游戏
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.JINRUGAME_C);
            // Invoked after the enter-game notification has been sent.
            loginFinish();
        }
    }
}
