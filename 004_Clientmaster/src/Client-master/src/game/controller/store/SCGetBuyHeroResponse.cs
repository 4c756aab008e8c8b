/*
 * Reads a recruit reply into a dictionary and sends it as JUXIANZHUANG_UPDATA on the store facade.
 * Faults only show the server's message. Fields must be read in exactly this order, or every later
 * value, ending with xingyunzhi, is taken from the wrong bytes.
 */
using System;
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;

namespace com.game.net.game.controller.goods
{
	public class SCGetBuyHeroResponse : BaseResponse
	{
		private int type;
		
		public SCGetBuyHeroResponse(int _type)
		{
			type = _type;
		}
		
		public override void onFault(IByteBuffer data)
		{
			LanguageData languageData = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(languageData);
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			Dictionary rt=new Dictionary();
			
			rt["dzId"]=data.readInt();
			
			rt["flag"]=data.readBoolean();
			
			// hpNum and hpAllNum are present only when flag is false.
			if(!((Boolean)rt["flag"])){
				
				rt["hpNum"]=data.readInt();
				
				rt["hpAllNum"]=data.readInt();
			}
				
			rt["type"]=type;
			
			int time=data.readInt();
			
			rt["time"]=time;
			
			// The two count bytes follow only for type 1 with a time of 0 or below. Example: type
			// 1 with time 30 skips them, and type 1 with time 0 reads both.
			if(type==1 && time<=0){
				
				rt["nowNum"]=data.readByte();
				
				rt["allNum"]=data.readByte();
				
			}
			
			rt["xingyunzhi"]=data.readInt();
			
			Facade.GetInstance("STORE_FACADE").SendNotification("JUXIANZHUANG_UPDATA",rt);
		}
	}
}
