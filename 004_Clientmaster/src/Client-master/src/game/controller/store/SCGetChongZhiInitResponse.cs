/*
 * Reads the recharge item list and sends it as OPNE_CHONGZHI_INIT on VIP_FACADE. Faults only show
 * the server's language message in a system window.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;
using game.model.vo.goods;

namespace com.game.net.game.controller.goods
{
	public class SCGetChongZhiInitResponse : BaseResponse
	{
		
		
		public SCGetChongZhiInitResponse()
		{
		}
		public override void onFault(IByteBuffer data)
		{
			LanguageData languageData = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(languageData);
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			// The count is a short, and each SC_GoodsVO takes its own bytes through bytesRead, so
			// the loop must run exactly num times. A count of 0 sends an empty list.
			int num = data.readShort();
			
			Log.log("充值界面道具的数量:" + num);
			
			List<SC_GoodsVO> bb = new List<SC_GoodsVO>();
			
			for (int i = 0; i < num; i++)
			{
				SC_GoodsVO itemData = new SC_GoodsVO();
				itemData.bytesRead(data);
				bb.Add(itemData);
			}
			
			
			
			
			Facade.GetInstance("VIP_FACADE").SendNotification("OPNE_CHONGZHI_INIT", bb);
		}
	}
}
