/*
 * Sends a blocking request made of bytes 40 (MonDataInfo.MUBIAO_M) and 1 with no payload, and
 * GetMubiaoDATAResponse reads the reply.
 */
using game.controller;
using PureMVC.Interfaces;
using com.game.net;

public class GetMubiaoDATACommand : NetBaseCommand
    {
        public override void execute(INotification notification)
        {
            IByteBuffer bytebuff = getByteBuffer();
            bytebuff.writeByte(40);
            bytebuff.writeByte(1); // 获取目标数据
            getConnect().sendBlock(bytebuff, new GetMubiaoDATAResponse(), 2);
        }
    }
