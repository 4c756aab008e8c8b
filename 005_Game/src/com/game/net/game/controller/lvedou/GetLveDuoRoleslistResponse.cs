/*
 * On success LveDuoRolesVO reads the opponent list from the reply and is sent as
 * Get_LveDuoRoleslist to the raid facade; a fault shows the server message and hides loading.
 */
using com.game.net;
using game.facade;
using game.util;

namespace com.game.net.game.controller.lvedou
{
	// 应答：LveDuoRolesVO（byte n×(int 角色id,UTF 名字,int 等级,byte k×int 弟子id)）→ LveDuo_FACADE:Get_LveDuoRoleslist
	public class GetLveDuoRoleslistResponse : BaseResponse
	{
		public override void onFault(IByteBuffer data)
		{
			NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		}

		public override void onSuccess(IByteBuffer data)
		{
			LveDuoRolesVO vo = new LveDuoRolesVO();
			vo.bytesRead(data);
			PureMVC.Patterns.Facade.GetInstance("LveDuo_FACADE").SendNotification("Get_LveDuoRoleslist", vo);
		}
	}
}
