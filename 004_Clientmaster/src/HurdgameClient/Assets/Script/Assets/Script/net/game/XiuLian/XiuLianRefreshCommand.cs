/*
 * Sends header bytes 9 and 23 with no body and posts XiuLianShuaXin on XiuLian_Facade. On success
 * it carries the reply's leading boolean; on a fault it carries false and the server message is
 * shown. Listeners get one notification name for both paths and can tell them apart only by the
 * flag.
 */
using game.controller;
using PureMVC.Interfaces;
using com.game.net;
using game.facade.data;
using game.model.vo.HeroPlayer;
using game.util;
/**
 * 一键刷新修炼 之间的命令
 **/
namespace com.game.net.game.controller.XiuLian
{
	public class XiuLianShuaXinCommand:NetBaseCommand
	{
		public override void execute (INotification notification)
		{
			IByteBuffer buff = this.getByteBuffer ();
			buff.writeByte (9);
			buff.writeByte (23);
			this.getConnect().sendBlock (buff,new XiuLianShuaXinRespone(),2);
		}
	}
	public class XiuLianShuaXinRespone:BaseResponse
	{
		public override void onFault (IByteBuffer data)
		{
			DataFacade.GetInstance ("XiuLian_Facade").SendNotification("XiuLianShuaXin",false);
            LanguageData back = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(back);
		}
		public override void onSuccess (IByteBuffer data)
		{
			
			DataFacade.GetInstance ("XiuLian_Facade").SendNotification("XiuLianShuaXin",data.readBoolean ());
		}

	}
}
