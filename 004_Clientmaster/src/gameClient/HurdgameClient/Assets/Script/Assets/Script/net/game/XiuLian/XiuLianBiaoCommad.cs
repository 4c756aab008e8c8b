/*
 * Sends header bytes 9 and 21 with no body and posts XiuLianBiao on XiuLian_Facade. A non-empty
 * reply becomes a dictionary of XiuLianBiaoClient entries keyed by ID, each an int ID and a
 * boolean ZhuangTai. An empty reply or a fault posts the notification with no body, and a fault
 * also shows the server message.
 */
using System.Collections.Generic;
using game.controller;
using PureMVC.Interfaces;
using com.game.net;
using game.facade.data;
using game.util;
/**
 *   修炼表
 **/
namespace com.game.net.game.controller.XiuLian
{
	public class XiuLianBiaoCommad:NetBaseCommand
	{
		public override void execute (INotification notification)
		{
			IByteBuffer buff=this.getByteBuffer ();
			buff.writeByte (9);
			buff.writeByte (21);
			this.getConnect ().sendBlock (buff,new XiuLianBiaoRespone(),2);
		}
	}

	public class XiuLianBiaoRespone:BaseResponse
	{
        public override void onFault(IByteBuffer data)
		{
			DataFacade.GetInstance ("XiuLian_Facade").SendNotification ("XiuLianBiao");
            LanguageData back = LanguageKit.getLanguageReponse(data);
            NoticeManager.sendSysWindow(back);
		}
		public override void onSuccess (IByteBuffer data)
		{
			int size = data.readByte ();
			if (size > 0) {
                Dictionary<int, XiuLianBiaoClient> dic = new Dictionary<int, XiuLianBiaoClient>();
				for (int i = 0; i < size; i++) {
					XiuLianBiaoClient client = new XiuLianBiaoClient ();
					client.ID = data.readInt ();
					client.ZhuangTai = data.readBoolean ();
					// A repeated ID keeps the first entry. The later pair is still read, so the
					// buffer stays aligned.
					if (!dic.ContainsKey(client.ID))
					{
						dic.Add(client.ID, client);
					}
				}
                DataFacade.GetInstance("XiuLian_Facade").SendNotification("XiuLianBiao", dic);
			} else {
				DataFacade.GetInstance ("XiuLian_Facade").SendNotification ("XiuLianBiao");
			}
		}
	}
}
public class XiuLianBiaoClient{
	public int ID;
	public bool ZhuangTai;
	public XiuLianBiaoClient(){
		
	}
}
