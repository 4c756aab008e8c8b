/*
 * Tracks ping replies for a connection and drives reconnection when they stop. GameClientConnect
 * calls run on each ping tick, which raises a counter, and each ping reply lowers it. When the
 * counter passes 2, the ping is stopped and showTishi starts recovery. If the game server is the
 * current connection, recovery marks a new connection as under way and starts a one-second timer.
 * That timer asks the net facade to reconnect until CodeKitService.NewConnectionSucess is true and
 * isNewConnect is cleared, then hides the loading screen and resets. In any other connection state
 * both pooled connections are closed instead. All callers share the one instance from getSelf.
 */
using System;
using game.util;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.log;
using game.model.proxy.roles;
using game.facade.login;
using game.model.net;
using game.model.net.clientconnect;
using game.model.proxy.app;
using game.model.proxy.status;
using game.controller.net;
using System.Timers;
using game.model.service.codeKit;
using game.facade;
using game.facade.net;
using com.game.net;
using com.game.net.game.controller.gamerun;



public class PingDCResponse : BaseResponse
{

    public delegate void dxchl();
    private static PingDCResponse ping;

    /// <summary>
    /// Pings sent minus replies received. run and onSuccess change it; showTishi and reset set it
    /// to zero.
    /// </summary>
    private int pingNum;
    private bool HadBegan;
    /// <summary>
    /// Reconnect attempts made by the one-second timer. It is zeroed when the timer starts, on
    /// reset, and by GameServerConnect when a connection opens.
    /// </summary>
    public int newConnectNum;
    private Timer dt;
    private bool _isDinghao;
    public static PingDCResponse getSelf()
    {
        if (ping == null)
        {
            ping = new PingDCResponse();
        }

        return ping;

    }

    public PingDCResponse()
    {
        Log.log("PingDCResponse---->>>init");
    }

    public game.model.proxy.app.GameConnectServer getConnect()
    {
        return ((game.model.proxy.app.GameConnectServer)game.facade.net.NetFacade.GetInstance().RetrieveProxy(game.model.proxy.ProxyName.GAMESERVER_PROXY));
    }

    public void showTishi()
    {
        pingNum = 0;
        Login.getInstance().ishuanCamp = false;
        Login.getInstance().ishuanLine = false;

        (PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE) as INotifier).SendNotification("TEST_MSG", "断线提示");

        // Recovery by reconnecting applies only while the game server connection is the current
        // one. Otherwise both connections are closed and removed from the pool, and no timer is
        // started.
        if (Sysstatus.getInstance().CONNECTOFLAG != Sysstatus.CONNECT_GAME_SERVER)
        {

            Sysstatus.getInstance().isBackLogin = true; 
            this.getConnect().close(GameConnectServer.dataCenterId);
            this.getConnect().close(GameConnectServer.gameServerId);
            Log.log("断线重连异常 " + Sysstatus.getInstance().CONNECTOFLAG);

            return;
        }


        LanguageData l = new LanguageData();
        l.contLast = "与服务器断开连接！";
        

        Log.log("++++++++++++++++++++++++++++++++++++开始断线重新连接1111");

        Sysstatus.getInstance().isBackLogin = true;
        // Setting isNewConnect keeps run from calling showTishi again while this reconnection is
        // under way.
        Login.getInstance().isNewConnect = true;
        CodeKitService.NewConnectionSucess = false;
        
        (PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE) as INotifier).SendNotification(" SHOW_LOADING_CONNECT_AGAIN ");
        
        /*重联*/
        if (dt == null)
        {
            // A timer that is already running is left alone, so repeated calls do not stack
            // reconnect timers.
            newConnectNum = 0;
            dt = new Timer(1000);
            dt.Elapsed += new ElapsedEventHandler(sendTheDuanXIanChongLian);
            dt.AutoReset = true;
            dt.Start();
        }
        Log.log("断线重连-->> " + dt);

    }

    private void DuanXianChongLian()
    {
        Log.log("DuanXianChongLian");

        ConnectServerAgainCommand.Debug();

        if (!Login.getInstance().isNewConnect && CodeKitService.NewConnectionSucess)
        {
            Log.log("我已经连接成功了，不用在连接了 PINGDCresponse");

            Log.log("到连接成功 一共连接了的次数 " + newConnectNum);
            (Facade.GetInstance(GameFacade.POP_FACADE) as INotifier).SendNotification("HIDE_LOADING_CONNET_AGAIN");

            reset();
            return;
        }

        if (!CodeKitService.NewConnectionSucess)
        {
            Log.log("当前重现连接的次数〉〉〉〉〉〉" + newConnectNum);
            newConnectNum++;

            (Facade.GetInstance(GameFacade.NET_FACADE) as INotifier).SendNotification(NetFacadeCMD.CONNECT_TO_GAMESERVER_AGAIN, null);

            return;
        }

        Log.log("差屁股代码！已经收到服务器回信，虽然还没登陆成功，但已经不用断线重联！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");


    }

    private void dxchlCallback(IAsyncResult result)
    {
    }



    private void sendTheDuanXIanChongLian(System.Object source, ElapsedEventArgs e)
    {
       

        ConnectServerAgainCommand.Debug();

        // Each tick has three outcomes. If finished, it hides the loading screen and resets. If
        // NewConnectionSucess is still false, it counts an attempt and asks for another reconnect.
        // If that flag is true but isNewConnect is still set, it waits for the next tick.
        if (!Login.getInstance().isNewConnect && CodeKitService.NewConnectionSucess)
        {
            Log.RuntimeLog("我已经连接成功了，不用在连接了 PINGDCresponse"); 

            Log.RuntimeLog("到连接成功 一共连接了的次数 " + newConnectNum);
            (Facade.GetInstance(GameFacade.POP_FACADE) as INotifier).SendNotification("HIDE_LOADING_CONNET_AGAIN");
            reset();
            return;
        }

        if (!CodeKitService.NewConnectionSucess)
        {
            Log.log("当前重现连接的次数〉〉〉〉〉〉" + newConnectNum);
            newConnectNum++;
            (Facade.GetInstance(GameFacade.NET_FACADE) as INotifier).SendNotification(NetFacadeCMD.CONNECT_TO_GAMESERVER_AGAIN, null);
            return;
        }

        Log.log("差屁股代码！已经收到服务器回信，虽然还没登陆成功，但已经不用断线重联！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
    }

    public void dinghao()
    {
        _isDinghao = true;
    }

    bool _isJoinGameBackDCFault;
    public void backFault()
    {
        _isJoinGameBackDCFault = true;
    }

    public void run(GameClientConnect gameClientConnect)
    {

        // Runs on the ping timer's pool thread. The lock on the shared instance keeps ticks that
        // run at the same time from mixing up the check and the reset.
        lock (getSelf())
        {
            pingNum++;
       
            // Example: with no replies the count goes 1, 2, 3 on successive 3000 ms ticks, so the
            // third tick, about nine seconds in, starts recovery.
            if (pingNum > 2)
            {

                gameClientConnect.StopPing();
                pingNum = 0;

                //短线重连
                if (!Login.getInstance().isNewConnect) showTishi();
            }
        }
    }
    
    public void reset()
    {

        pingNum = 0;
        Log.RuntimeLog("PingDCResponse reset");

        newConnectNum = 0;
        // Disposing the reconnect timer and setting it to null lets the next showTishi build a
        // fresh one.
        if (dt != null)
        {
            dt.Stop();
            dt.Close();
            dt = null;
        }
    }

    public override void onFault(IByteBuffer data)
    {
        Log.log("退出游戏 error:");
    }

    public override void onSuccess(IByteBuffer data)
    {
        pingNum--;
    }

    public virtual void update()
    {

    }

}
