/*
 * Sends one of two requests, chosen by the type in the notification's dictionary, and then shows
 * the loading indicator.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.common.game.model.vo.ChuanGong;
using game.controller;
using game.facade;
using game.facade.net;
using com.game.net;
using game.facade.data;
using game.log;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.model.proxy.app;
using game.model.vo.goods;
using game.facade.app;
using game.model.proxy.roles;
using game.util;


public class EnYuanCommand : NetBaseCommand
{

    override public void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;
        // The "type" value must unbox to EnYuanType. Any type other than the two cases below
        // writes nothing more and sends nothing, but loading is still shown.
        EnYuanType enType = (EnYuanType)dic["type"];
        IByteBuffer ba = getByteBuffer();
        ba.writeByte(48);
        switch (enType)
        {
            case EnYuanType.GetSystemInfo:
            {
                ba.writeByte(1);
                ((GameConnectServer)getConnect()).send(ba, 2u);
                break;
            }
            case EnYuanType.GetAward:
                {
                    ba.writeByte(4);
                    // GetAward needs a boxed int under "data", and it is written after the second
                    // byte 4.
                    int index = (int)dic["data"];
                    ba.writeInt( index);
                    ((GameConnectServer)getConnect()).send(ba, 2u);
                    break;  
                }
           
        }
        (PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE) as GameFacade).SendNotification("SHOW_HIDE_LOADING", true);
    }
}
