/*
 * Sends header bytes 9 and 20 followed by diziID as an int, diziWeiYiID as a long and daoJuID as
 * an int, taken from an XiuLianDaoJuNetWork body. XiuLian_Facade then gets XiuLianDaoJu carrying
 * the reply's boolean on success. On a fault it carries false, and the server message is shown in
 * a system window.
 */
using game.controller;
using PureMVC.Interfaces;
using com.game.net;
using game.facade.data;
using game.util;
/**
 * 修炼道具请求
 **/
namespace com.game.net.game.controller.XiuLian
{
	public class XiuLianDaoJuCommad:NetBaseCommand
	{
		public override void execute (INotification notification)
		{
			// Callers must post an XiuLianDaoJuNetWork body, because the as cast gives null for
			// any other type.
			XiuLianDaoJuNetWork netWork = notification.Body as XiuLianDaoJuNetWork;
			IByteBuffer buff=this.getByteBuffer();
			buff.writeByte(9);
			buff.writeByte(20);
			buff.writeInt(netWork.diziID);
			buff.writeLong(netWork.diziWeiYiID);
			buff.writeInt(netWork.daoJuID);
			this.getConnect().sendBlock(buff,new XiuLianDaoJuRespone(),2);
		}
	}
	public class XiuLianDaoJuRespone:BaseResponse
	{
		public override void onFault (IByteBuffer data)
		{
			DataFacade.GetInstance("XiuLian_Facade").SendNotification ("XiuLianDaoJu",false);
            LanguageData back = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(back);
		}
		public override void onSuccess (IByteBuffer data)
		{
			DataFacade.GetInstance("XiuLian_Facade").SendNotification ("XiuLianDaoJu",data.readBoolean ());
		}
	}
}
public class XiuLianDaoJuNetWork{
	public int diziID;
	public long diziWeiYiID;
	public int daoJuID;
    public XiuLianDaoJuNetWork()
    {

    }
	public XiuLianDaoJuNetWork(int diziid,long diziweiyiid,int daojuid){
		this.diziID = diziid;
		this.diziWeiYiID = diziweiyiid;
		this.daoJuID = daojuid;
	}
}
