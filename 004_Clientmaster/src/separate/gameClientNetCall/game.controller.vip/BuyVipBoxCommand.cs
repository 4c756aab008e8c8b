namespace com.game.net.game.controller.vip
{
	/// <summary>
	/// 购买VIP宝箱命令
	/// </summary>
    public class BuyVipBoxCommand : global::game.controller.NetBaseCommand
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public BuyVipBoxCommand()
		{
		}

		/// <summary>
		/// 执行命令
		/// </summary>
		/// <param name="notification"> VIP等级</param>
		override public void execute(PureMVC.Interfaces.INotification notification)
		{
		    // The body must be a boxed int VIP level, written as one byte; send is given no
		    // response object.
		    int vipLevel = (int)notification.Body;
            IByteBuffer buffer = getByteBuffer();
            //模块
            buffer.writeByte(13);
            //命令
            buffer.writeByte(6);
            //VIP等级
            buffer.writeByte(vipLevel);

			getConnect().send(buffer,2);
		}
	}

}
