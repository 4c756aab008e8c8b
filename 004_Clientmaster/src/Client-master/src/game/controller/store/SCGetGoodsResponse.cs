/*
 * Reads a store page whose layout depends on the type used for the request. Types 1 and 2 read
 * entries with GoodsVO's bytesRead and send STORE_INIT or LIBAO_INIT. Type 6 uses bytesDuiHuanRead
 * and sends YUANSHEN_INIT. Any other type reads and sends nothing, and faults only show the
 * server's message.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;
using game.model.vo.goods;

namespace com.game.net.game.controller.goods
{
	public class SCGetGoodsResponse : BaseResponse
	{
		private int type;
		
		public SCGetGoodsResponse(int _type)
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
			if (type == 1)
			{
				// The entry count is one byte. Entries sit back to back in the same buffer, so
				// each reader must take exactly its own entry's bytes.
				int itemCount = data.readByte();
				List<SC_LBGoodsVO> bb = new List<SC_LBGoodsVO>();
				
				
				for (int i = 0; i < itemCount; i++)
				{
					// The cast binds the call to GoodsVO's bytesRead. A method hidden with new in
					// SC_LBGoodsVO is skipped, while an override would still run.
					SC_LBGoodsVO itemData = new SC_LBGoodsVO();
						((GoodsVO)itemData).bytesRead(data);
						bb.Add(itemData);
				}
				
				
				Facade.GetInstance("STORE_FACADE").SendNotification("STORE_INIT", bb);
			}
			else if (type == 2)
			{
				int itemCount = data.readByte();
				List<SC_LBGoodsVO> cc = new List<SC_LBGoodsVO>();
				for (int i = 0; i < itemCount; i++)
				{
					SC_LBGoodsVO itemData = new SC_LBGoodsVO();
					
					((GoodsVO)itemData).bytesRead(data);
					
					
					cc.Add(itemData);
				}
				Facade.GetInstance("STORE_FACADE").SendNotification("LIBAO_INIT", cc);
			}
			else if(type==6){
				
				//**元神兑换
				int itemCount = data.readByte();
				List<SC_LBGoodsVO> cc = new List<SC_LBGoodsVO>();
				for (int i = 0; i < itemCount; i++)
				{
					SC_LBGoodsVO itemData = new SC_LBGoodsVO();
					
					// Type 6 entries use a different reader from types 1 and 2, so the same class
					// is filled from another layout.
					itemData.bytesDuiHuanRead(data);
					
					
					cc.Add(itemData);
				}
				
				Facade.GetInstance("STORE_FACADE").SendNotification("YUANSHEN_INIT", cc);
				
			}
		}
		
	}
}
