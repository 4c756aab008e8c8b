/*
 * Turns a purchase reply into a store update on STORE_FACADE. The request type chooses the
 * notification: 1 gives STORE_UPDATA, 2 gives LIBAO_UPDATA and 6 gives YUANSHEN_UPDATA. Any other
 * type sends nothing beyond the log. Faults only show the server's message.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;

namespace com.game.net.game.controller.goods
{
	public class SCBuyGoodsResponse : BaseResponse
	{
		private int type;
		
		public SCBuyGoodsResponse(int _type)
		{
			type = _type;
		}
		
		public override void onFault(IByteBuffer data)
		{
			Log.LogError("onFault");
			
			LanguageData languageData = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(languageData);
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			Log.LogError("onSuccess");
			
			int id = data.readInt();
			
			int num = data.readInt();
			
			Dictionary buypn=new Dictionary();
			
			buypn["id"]=id;
			buypn["num"]=num;
			
			if (type == 1)
				Facade.GetInstance("STORE_FACADE").SendNotification("STORE_UPDATA", buypn);
			else if(type==2)
				Facade.GetInstance("STORE_FACADE").SendNotification("LIBAO_UPDATA", buypn);
			else if(type==6){
				// Only type 6 reads past id and num: a remaining-count byte, then a time int when
				// that count is 0 or less. Example: count 0 adds shengyunum 0 and time; count 2
				// adds only shengyunum 2.
				int yuansheNum=data.readByte();
				
				buypn["shengyunum"]=yuansheNum;
				
				if(yuansheNum<=0){
					int time=data.readInt();
					
					buypn["time"]=time;
				}
					
				//更新元神中可以购买的数量
				
				Facade.GetInstance("STORE_FACADE").SendNotification("YUANSHEN_UPDATA",buypn);
			}
			
			Log.log("SCBuyGoodsResponse success" + id + num);
		}
	}
}
