/*
 * Parses the fragment info with LveDuoInfoVO straight from the reply buffer and forwards it to the
 * raid facade as Get_SuiPianInfo; on fault it shows the server message and sends SHOW_HIDE_LOADING
 * false to the popup facade.
 */
using com.game.common.game.model.vo.lveduo;
using com.game.net;
using game.facade;
using game.util;

namespace com.game.net.game.controller.lvedou
{
	// 应答：LveDuoInfoVO（int 角色id，3×[short n×(byte 类型,int id,long 剩余秒,int 可合成数,byte k×int 各片数量)]）→ LveDuo_FACADE:Get_SuiPianInfo
	public class GetSuiPianInfoResponse : BaseResponse
	{
		public override void onFault(IByteBuffer data)
		{
			NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		}

		public override void onSuccess(IByteBuffer data)
		{
			LveDuoInfoVO vo = new LveDuoInfoVO();
			vo.bytesRead(data);
			PureMVC.Patterns.Facade.GetInstance("LveDuo_FACADE").SendNotification("Get_SuiPianInfo", vo);
		}
	}
}
