/*
 * Sends module 9, command 30 with no payload as a blocking request, and GetXiaohuobanDataRespone
 * decodes the reply.
 */
using com.game.net;
using game.controller;

/// <summary>
/// 获取好感命令
/// </summary>
public class GetXiaohuobanDataCommand : NetBaseCommand
{
    public GetXiaohuobanDataCommand()
    {

    }

    public override void execute(PureMVC.Interfaces.INotification notification)
    {
        IByteBuffer buffer = getByteBuffer();
        //模块
        buffer.writeByte(9);
        //命令
        buffer.writeByte(30);

        getConnect().sendBlock (buffer, new GetXiaohuobanDataRespone(),2);
    }
}
