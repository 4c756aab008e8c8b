/*
 * Sends one of four requests under header byte 47, chosen by the QyChouJiangType stored under
 * "type" in the notification's dictionary body, then shows the loading indicator on the pop
 * facade.
 */
using game.controller;
using game.facade;
using game.log;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using com.game.net;

public class QiYuChouJiangCommand : NetBaseCommand
{
    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;

        // The "type" entry must hold a QyChouJiangType; the same value is also passed to each new
        // QiYuChouJiangResponse.
        QyChouJiangType type = (QyChouJiangType)dic["type"];
        IByteBuffer byteBuff = getByteBuffer();
        byteBuff.writeByte(47);
        // Open, FreeChouJiang, OneTimeChouJiang and TenTimeChouJiang map to second bytes 1 to 4
        // respectively; for example, TenTimeChouJiang sends the bytes 47, 4.
        switch (type)
        {
            case QyChouJiangType.Open:
                byteBuff.writeByte(1);
                getConnect().sendBlock(byteBuff,new QiYuChouJiangResponse(type),2);
                break;
            case QyChouJiangType.FreeChouJiang:
                byteBuff.writeByte(2);
                getConnect().sendBlock(byteBuff, new QiYuChouJiangResponse(type), 2);
                break;
            case QyChouJiangType.OneTimeChouJiang:
                byteBuff.writeByte(3);
                getConnect().sendBlock(byteBuff, new QiYuChouJiangResponse(type), 2);
                break;
            case QyChouJiangType.TenTimeChouJiang:
                byteBuff.writeByte(4);
                getConnect().sendBlock(byteBuff, new QiYuChouJiangResponse(type), 2);
                break;
            // Any other type value writes nothing further and sends no request.
            default:break;
        }
        // This line runs on every path, including the default case, so an unmatched type shows the
        // loading indicator even though no request was sent.
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true); 
        return;  
    }    
}
