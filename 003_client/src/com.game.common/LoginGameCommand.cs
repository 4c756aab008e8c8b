using game.controller;
using game.facade.data;
using game.facade;
using game.facade.net;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.model.vo.login;
using game.model.vo.HeroPlayer;
using System.Collections.Generic;
using game.util;
using game.log;
using game.model.proxy;
using game.view;
namespace com.game.common
{    
    class LoginGameCommand:GameBaseCommand
    {    
        public override void execute(INotification notification)
        {
            // Needs the ROLES_LIST proxy to be registered and its Data to be a CampInfoVO with at
            // least one role. The cast fails on any other Data type.
            IProxy proxy = DataFacade.GetInstance().RetrieveProxy(ProxyName.ROLES_LIST);
            CampInfoVO campData = ((CampInfoVO)proxy.Data);
            ArryList<HeroPlayerVO> list = campData.roleList;
            //选择第一个角色进入游戏
            Dictionary dict = new Dictionary();
            dict["roleName"] = list[0].roleName;
            dict["roleId"] = list[0].roleId;
            dict["campId"] = list[0].camp;
            // The line number is fixed at 1 rather than chosen.
            dict["selectLine"] = 1;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.JIARUGAME_C,dict);
        }
    }
}
