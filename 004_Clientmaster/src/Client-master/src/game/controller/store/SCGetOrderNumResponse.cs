/*
 * Reads an SC_ChongZhiVO from the reply and, when it holds a usable order number, sends it as
 * CALL_THREE_CHONGZHI_PANEL on VIP_FACADE. Faults show the server's message.
 */
using System;
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;
using game.model.vo.goods;

namespace com.game.net.game.controller.goods
{
	public class SCGetOrderNumResponse : BaseResponse
	{
		public SCGetOrderNumResponse()
		{
		}
		
		public override void onFault(IByteBuffer data)
		{
			LanguageData languageData = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(languageData);
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			SC_ChongZhiVO pn3 = new SC_ChongZhiVO();
			
			pn3.bytesRead(data);
			
			// An order number equal to the string "-1" is treated as failure: only a log line is
			// written and no panel notification is sent.
			if(!pn3.dingdanNum.Equals("-1")){
								
				Facade.GetInstance("VIP_FACADE").SendNotification("CALL_THREE_CHONGZHI_PANEL", pn3); 
				
			}else{
				
				Log.log("获取订单号出问题了");
				
			}
		}
	}
}
