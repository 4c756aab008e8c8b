/*
 * Builds and sends a request under the same module byte as WuXueCommand, with command byte 1. The
 * body is written as an int id and a long unique id, then a one-byte count and that many int/long
 * pairs. The request goes out blocking, and a WuXueLevelResponse handles the reply.
 */
using com.game.net.game.model.response.WuXue;
using game.controller;
using game.log;
using System.Collections.Generic;

namespace com.game.net.game.controller.wuxue
{
    /// <summary>
    /// 武学命令
    /// </summary>
    internal class WuXueLevelCommand : NetBaseCommand
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public WuXueLevelCommand()
        {
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="notification"> 通知</param>
        override public void execute(PureMVC.Interfaces.INotification notification)
        {

            IByteBuffer buffer = getByteBuffer();

            buffer.writeByte(MonDataInfo.GAME_MONSTER_GAMESERVER_M);
            buffer.writeByte(1);

            // The body must be a List<object> of [int, long, List<object>], where each inner
            // element is itself a List<object> of [int, long]. A value boxed as any other type,
            // such as an int in a long slot, makes the unboxing cast throw InvalidCastException.
            List<object> l = (List<object>)notification.Body;
            int wxId = (int)l[0];
            long wxOnlyId = (long)l[1];
            List<object> lf = (List<object>)l[2];
            int num = lf.Count;

            buffer.writeInt(wxId);
            buffer.writeLong(wxOnlyId);
            // Example: two pairs are written as count byte 2 followed by int, long, int, long.
            buffer.writeByte(num);
            for (int i = 0; i < num; i++)
            {
                List<object> lt = (List<object>)lf[i];
                //int
                buffer.writeInt((int)lt[0]);
                //Long
                buffer.writeLong((long)lt[1]);
            }
            getConnect().sendBlock(buffer, new WuXueLevelResponse(), 2);

            Log.log("Send WuXueLevel Request");
        }
    }
}
