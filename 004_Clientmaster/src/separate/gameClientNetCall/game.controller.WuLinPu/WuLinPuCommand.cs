/*
 * Holds the notification name and integer codes for this feature, and sends its single request:
 * module 27, command 1, with no payload, answered by WuLinPuRespone. The reply handler uses the
 * notification name WuLinPuFacede and the have value from this class.
 */
using game.controller;
using com.game.net;
using game.log;

namespace com.game.net.game.controller.WuLinPu
{
    public class WuLinPuFacadeCMD
    {
        /// <summary>
        /// WuLinPuRespone sends its item list under this notification name on the WuLinPu_FACADE
        /// facade.
        /// </summary>
        public const string WuLinPuFacede = "WuLinPuFacede";

        /// <summary>
        /// 地支
        ///  </summary>
        public const int WuLinPuDiZi = 0x01;
        /// <summary>
        /// 装备
        /// </summary>
        public const int WuLinPuZhuangBei = 0x02;
        /// <summary>
        /// 武功
        /// </summary>
        public const int WuLinPuJinNeng = 0x03;
        /// <summary>
        /// 阵法
        /// </summary>
        public const int WuLinPuZhenFa = 0x04;

        /// <summary>
        /// 拥有
        /// </summary>           
        public const int have = 0x01;
        /// <summary>
        /// 获得
        /// </summary>       
        public const int possess = 0x01;
    }

    public class WuLinPuCommand : NetBaseCommand
    {
        
        public WuLinPuCommand()
        {
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="notification"> 通知</param>
        override public void execute(PureMVC.Interfaces.INotification notification)
        {
            Log.log("===================================武林谱 连接 服务器");


            // The notification body is not read; the request is only the two header bytes.
            IByteBuffer buffer = getByteBuffer();
            buffer.writeByte(27);
            buffer.writeByte(1);
            getConnect().sendBlock(buffer, new WuLinPuRespone(), 2);

            Log.log("===========================================武林谱 连接 服务器");
        }
    }



}
