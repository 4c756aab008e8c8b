/*
 * Sends header bytes 9 and 22 followed by diziID, diziWeiYiID, XiuLianID and fujiaDaoJuID from an
 * XiuLianNetWork body. The result goes out as an XiuLianClient in the XiuLian notification on
 * XiuLian_Facade. After a successful result, DiZiID, XiuLianID and Beishu are also applied to the
 * SchoolInfoVO in the HERO_PLAYER_INFO proxy, if there is one. A fault posts a client with Result
 * false and shows the server message.
 */
using game.controller;
using com.game.net;
using game;
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using game.util;
using PureMVC.Patterns;
namespace com.game.net.game.controller.XiuLian
{
	public class XiuLianCommand:NetBaseCommand
	{
		public XiuLianCommand()
		{
			

		}
		public override void execute (INotification notification)
		{
			
			XiuLianNetWork netWork = notification.Body as XiuLianNetWork;
			IByteBuffer buff=this.getByteBuffer();
			buff.writeByte(9);
			buff.writeByte(22);
			buff.writeInt(netWork.diziID);
			buff.writeLong(netWork.diziWeiYiID);
			buff.writeInt(netWork.XiuLianID);
		    buff.writeInt(netWork.fujiaDaoJuID);
		    getConnect().sendBlock(buff, new XiuLianRespone(),2);
		}
	}
	public class XiuLianRespone:BaseResponse
	{
		public override void onFault (IByteBuffer data)
		{
			
			XiuLianClient client = new XiuLianClient ();
			client.Result = false;
			DataFacade.GetInstance("XiuLian_Facade").SendNotification ("XiuLian", client);
            LanguageData back = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(back);
		}
		public override void onSuccess (IByteBuffer data)
		{
			XiuLianClient client = new XiuLianClient ();
			client.Result = data.readBoolean ();
			// XiuLianID is read even when the flag is false. DiZiID and Beishu follow only on
			// success, so on failure Beishu keeps its default of 1 and DiZiID stays 0.
			client.XiuLianID = data.readInt ();
			if(client.Result){
				client.DiZiID = data.readInt ();
				client.Beishu = data.readByte ();
			}

			client.ZhuangTai =false;
			if (client.Result) {
				SchoolInfoVO vo = (SchoolInfoVO)DataFacade.GetInstance ().RetrieveProxy (ProxyName.HERO_PLAYER_INFO).Data;
				if(vo!=null)
				vo.byteWriteForXiuLianShuXing(client.DiZiID,client.XiuLianID,client.Beishu);
			}
			DataFacade.GetInstance("XiuLian_Facade").SendNotification ("XiuLian", client);
		}
	}
}
public class XiuLianClient{
	public int XiuLianID;
	public bool Result;
	public int DiZiID;
	public int Beishu=1;
	public bool ZhuangTai;
	public XiuLianClient(){
		Beishu = 1;
	}
}
