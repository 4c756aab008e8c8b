/*
 * Handles the attempt-purchase reply on the pop facade. Both paths first hide the loading overlay
 * shown by BuyAttCountCommand. A fault only shows the server message. A success checks the echoed
 * ids against the request, then sends a BuySmallAmountResData as BUYATTR_FRUSH.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;
using game.model.vo.guanQia;
using game.facade;

namespace com.game.net.game.controller.guanQia
{
	public class BuyAttCountResponse : BaseResponse
	{
		/// <summary>
		/// Request dictionary kept so the reply can be compared with it and so its index can be
		/// passed back.
		/// </summary>
		private Dictionary _data;
		public BuyAttCountResponse (Dictionary data)
		{
			_data = data;
		}
		public override void onFault(IByteBuffer data)
		{
			//**关闭loading
			Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);

			LanguageData languageData = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(languageData);
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			Log.LogError("购买回合收到服务端的回复");
			
			//**关闭loading
			Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",false);
			
			int bigid = data.readInt();
			int nandu = data.readByte();
			int smallid = data.readInt();

			BuySmallAmountResData resdata;
			// Example: a request of 3, 1, 2 with a reply of 3, 2, 2 differs in nandu. The result
			// then has -1 ids, failure and the request's index, and the rest of the buffer is left
			// unread.
			if ( bigid != (int)_data["bigid"] || nandu != (int)_data["nandu"] || smallid != (int)_data["smallid"])
			{
				resdata = new BuySmallAmountResData(-1, -1, -1, false, "internal error", false, 0, (int)_data["index"]);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("BUYATTR_FRUSH", resdata);
				return;
			}
			bool dataSuccess = data.readBoolean();
			if(dataSuccess)
			{
				string notice = "购买成功";
				// shouldUpdateGold just mirrors the success flag, so it is true here and false on
				// the failure branch.
				bool shouldUpdateGold = dataSuccess;
				long gold = data.readLong();
				resdata = new BuySmallAmountResData(bigid, nandu, smallid, true, notice, shouldUpdateGold, gold, (int)_data["index"]);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("BUYATTR_FRUSH", resdata);
			}
			else
			{
				// On failure the server sends a notice string in place of the gold total.
				string notice = data.readUTF();
				resdata = new BuySmallAmountResData(bigid, nandu, smallid, false, notice, false, 0, (int)_data["index"]);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("BUYATTR_FRUSH", resdata);
			}
		}
	}
}
