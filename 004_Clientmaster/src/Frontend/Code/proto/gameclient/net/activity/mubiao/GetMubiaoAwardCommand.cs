/*
 * Sends a blocking request whose first two bytes are 40 (MonDataInfo.MUBIAO_M) and 2, followed by
 * an int id, and GetMubiaoAwardResponse handles the reply.
 */
using game.controller;
using PureMVC.Interfaces;
using com.game.net;

public class GetMubiaoAwardCommand : NetBaseCommand
    {
        public override void execute(INotification notification)
        {
            object data = notification.Body;
            IByteBuffer bytebuff = getByteBuffer();
            bytebuff.writeByte(40);
            bytebuff.writeByte(2);  // 领取目标奖品
            // The body must be a boxed int, otherwise this unboxing cast throws
            // InvalidCastException.
            int j = (int)data;
            bytebuff.writeInt(j);
            getConnect().sendBlock(bytebuff, new GetMubiaoAwardResponse(), 2);
        }
    }
