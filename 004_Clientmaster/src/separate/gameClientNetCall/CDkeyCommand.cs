/*
 * Defines two outgoing requests and one reply handler. BugMessageCommand writes byte 38 and the
 * body's "data" string, sends without waiting for a reply, then calls the body's "callBack" action
 * straight away. CDkeyCommand writes 42, 2, the "cdkey" string and the "pingtaiid" int, then sends
 * blocking with a CDkeyResponse. That response carries the body's "callback" Action<int>, and on
 * success passes it the one int it reads from the reply.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using game.controller;
using game.util;

public class BugMessageCommand : NetBaseCommand
{
    public BugMessageCommand()
    {

    }
    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(38);
        Dictionary dic = (Dictionary)notification.Body;
        buffer.writeUTF((string)dic["data"]);
        getConnect().send(buffer, 2);
        ((Action)dic["callBack"])();
    }
}
/// <summary>
/// 激活码
/// </summary>
public class CDkeyCommand : NetBaseCommand
{
    public CDkeyCommand()
    {

    }

    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        IByteBuffer buffer = getByteBuffer();
        buffer.writeByte(42);
        buffer.writeByte(2);
        Dictionary dic = (Dictionary)notification.Body;
        buffer.writeUTF((string)dic["cdkey"]);
        buffer.writeInt((int)dic["pingtaiid"]);
        // The callback travels inside the response object, so it runs only when the reply arrives
        // and never on a fault.
        getConnect().sendBlock(buffer, new CDkeyResponse((Action<int>)dic["callback"]), 2);
    }
}
/// <summary>
/// 激活码应答
/// </summary>
public class CDkeyResponse : BaseResponse
{
    private Action<int> callBack;
    public override void onFault(IByteBuffer data)
    {
        game.log.Log.log("===================================武林谱连接失败 :");
    }
    public CDkeyResponse(Action<int> cAction)
    {
        callBack = cAction;
    }
    public override void onSuccess(IByteBuffer data)
    {
        game.log.Log.LogError("收到 恢复 flag》》》》》》》》》》》》》》》》");

        int flag = data.readInt();
        game.log.Log.LogError("flag》》》》》》》》》》》》》》》》" + flag);
        // A null callback means the flag read from the reply is logged and then dropped.
        if (callBack != null)
        {
            callBack(flag);
        }
    }
}
