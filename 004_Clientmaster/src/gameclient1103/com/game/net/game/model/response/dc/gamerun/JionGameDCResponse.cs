/*
 * Handles the server's reply to joining the game. The payload holds the camp and line the server
 * chose, followed by a flag. When the flag is set, a list of disciple ids follows and goes to the
 * first-disciple facade. Otherwise the client compares camp and line with the values it stored,
 * and either goes on with the join or records the new values and asks for a new connection. A
 * fault shows the server message and clears the switching and reconnect flags.
 */
using System;
using game.model.proxy.roles;
using game.util;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.log;
using game.facade.login;
using game.controller.net;
using game.model.net;
using game.facade.net;
using game.facade;
using com.game.net;


namespace game.model.response.dc.gamerun
{
    /// <summary>
    /// 收到 数据管理区  成功  ， 进入游戏成功 响应
    /// </summary>
    public class JionGameDCResponse : BaseResponse
    {

        public JionGameDCResponse()
        {
        }



        /// <summary>
        /// 响应失败
        /// </summary>
        public override void onFault(IByteBuffer data)
        {
            LanguageData l = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(l);

            Login.getInstance().ishuanCamp = false;
            Login.getInstance().ishuanLine = false;
            Login.getInstance().isNewConnect = false;

        }

        /// <summary>
        /// 响应成功
        /// </summary>
        public override void onSuccess(IByteBuffer data)
        {
            
            // The read order must match the server layout: a byte camp id, a byte line, a boolean
            // flag, then, only when the flag is true, a byte count followed by that many int
            // disciple ids.
            int campId = data.readByte();
            int selectLine = data.readByte();

            bool runCorrectFlag = data.readBoolean();

            if (runCorrectFlag == true)
            {
                Log.LogError("此时已经和dc断开连接，如果服务器上弟子的数量是0就需要玩家选择首弟子");

                //根据 服务器返回 信息创建 弟子

                int len = data.readByte();
                DiZiData[] arr = new DiZiData[len];
                for (int t = 0; t < len; t++)
                {
                    int id = data.readInt();
                    // Each id must exist in the disciple config dictionary, and the array keeps
                    // the server's order.
                    arr[t] = DiZiCofigData.getSelf().dataDic[id];
                }
                
                (PureMVC.Patterns.Facade.GetInstance(GameFacade.FIRSTDISCIPLE_FACADE) as INotifier).SendNotification(LoginFacadeCMD.SELECTFIRSTDISCIPLE,arr);

            }
            else
            {
                Log.log("收到server成功 回复进入 游戏成功"); 

                if (Convert.ToInt32((Login.getInstance().roleName as Dictionary)["selectLine"]) == selectLine && Convert.ToInt32((Login.getInstance().roleName as Dictionary)["campId"]) == campId)
                {

                    var d = new Dictionary();

                    d["versionid"] = NetInitCommand.VersionID;

                    (PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE) as INotifier).SendNotification(NetFacadeCMD.JION_GAME_C, d);                    
                }
                else
                {

                    (Login.getInstance().roleName as Dictionary)["selectLine"] = selectLine; //当前线别
                    (Login.getInstance().roleName as Dictionary)["campId"] = campId;//当前阵营
                    Login.getInstance().isFirst = true;
                    
                    Login.getInstance().ishuanCamp = true;
                    Login.getInstance().isLineFirst = true;
                    Login.getInstance().ishuanLine = true;

                    (Facade.GetInstance(GameFacade.NET_FACADE) as INotifier).SendNotification(NetFacadeCMD.NEW_CONNNECT_C,true);

                    Log.log("未通过！");
            
                }
            
            }
            
        }
    }
}
