/*
 * Sends the one-byte request 37 with no payload and routes the reply to ResetAccountResponds,
 * which holds the body's "callbackSuccess" and "callbackFailure" actions. On success the reply's
 * boolean picks which one runs, and a null action is skipped. On a fault neither runs; only a log
 * line is written.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using game.controller;
using game.util;
public class ResetAccountCommand : NetBaseCommand
{
    public ResetAccountCommand()
    {

    }
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(37);
        Dictionary dic = (Dictionary)notification.Body;
        getConnect().sendBlock(buffer, new ResetAccountResponds((Action)dic["callbackSuccess"], (Action)dic["callbackFailure"]), 2);
    }
}
/// <summary>
/// 返回
/// </summary>
public class ResetAccountResponds : BaseResponse
{
    private Action callbackSuccess;
    private Action callbackFailure;
    public override void onFault(IByteBuffer data)
    {
        game.log.Log.log("===================================武林谱连接失败 :");
    }
    public ResetAccountResponds(Action callbackSuccess, Action callbackFailure)
    {
        this.callbackFailure = callbackFailure;
        this.callbackSuccess = callbackSuccess;
    }
    public override void onSuccess(IByteBuffer data)
    {
        // The reply is one boolean: true selects the success action and false the failure action.
        bool flag = data.readBoolean();

        if (flag)
        {
            if (callbackSuccess != null)
                callbackSuccess();
        }
        else
        {
            if (callbackFailure != null)
                callbackFailure();
        }
    }
}
