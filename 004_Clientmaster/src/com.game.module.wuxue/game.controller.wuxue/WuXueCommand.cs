/*
 * Sends a two-byte request: the module byte from MonDataInfo.GAME_MONSTER_GAMESERVER_M and the
 * command byte -1. It uses plain send, so no response handler is attached, and the notification
 * body is ignored.
 */
using game.controller;
using game.log;

namespace com.game.net.game.controller.wuxue
{
    /// <summary>
    /// 武学命令
    /// </summary>
    public class WuXueCommand : NetBaseCommand
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public WuXueCommand()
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
            // The command byte -1 separates this request from WuXueLevelCommand, which uses 1
            // under the same module byte.
            buffer.writeByte(-1);

            getConnect().send(buffer, 2);

            Log.log("Send WuXue Request");
        }
    }
}
