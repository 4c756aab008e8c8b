/*
 * Sends a request with module byte 9 and command byte 6, followed by five fields taken by key from
 * a Dictionary<string, object> body. They are written in a fixed order: long, int, byte, long,
 * int. The request is sent blocking, and a WuXueZhuangBeiResponse handles the reply.
 */
using com.game.net.game.model.response.WuXue;
using game.controller;
using game.log;

namespace com.game.net.game.controller.wuxue
{
    /// <summary>
    /// 武学命令
    /// </summary>
    public class WuXueZhuangBei : NetBaseCommand
    {

        /// <summary>
        /// 构造函数
        /// MONSTER_COMMAND = 9;
        /// MONSTER_DIZI_OR_HUSONG = 6;
        /// </summary>
        public WuXueZhuangBei()
        {
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="notification"> 通知</param>
        override public void execute(PureMVC.Interfaces.INotification notification)
        {

            IByteBuffer buffer = getByteBuffer();

            buffer.writeByte(9);
            buffer.writeByte(6);

            // A missing key throws KeyNotFoundException. Each value must be boxed as the exact
            // type cast below: long for diziOnlyId and skillOnlyId, int for diziId, skillLoc and
            // skillId.
            System.Collections.Generic.Dictionary<string, object> d = (System.Collections.Generic.Dictionary<string, object>)notification.Body;

            //地支唯一Id
            buffer.writeLong((long)d["diziOnlyId"]);
            //地支配置表Id
            buffer.writeInt((int)d["diziId"]);
            //驻扎的地支/护送细作的位置
            buffer.writeByte((int)d["skillLoc"]);
            //武学唯一Id
            buffer.writeLong((long)d["skillOnlyId"]);
            //武学配置表I
            buffer.writeInt((int)d["skillId"]);

            getConnect().sendBlock(buffer, new WuXueZhuangBeiResponse(), 2);

            Log.log("Send WuXueZhuangBei Request");
        }
    }
}
