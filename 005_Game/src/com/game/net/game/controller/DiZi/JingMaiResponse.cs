/*
 * Handles the reply to both meridian requests: a fault shows the server message and hides loading,
 * while success updates the local disciple's slot from the reply and tells the popup facade to
 * refresh.
 */
using com.game.net;
using game.facade;
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.model.vo.jingmai;
using game.util;

namespace com.game.net.game.controller.DiZi
{
	// 应答：int 弟子showId,byte 穴位,int 穴位id,short 等级,int 经验 → 改 HPI 弟子的 jingmai → POP:DIZI_JINGMAI_FRUSH
	public class JingMaiResponse : BaseResponse
	{
		public override void onFault(IByteBuffer data)
		{
			NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		}

		public override void onSuccess(IByteBuffer data)
		{
			int showId = data.readInt();
			int loc = data.readByte();
			SchoolInfoVO myself = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			JingMaiInfoVO info = new JingMaiInfoVO();
			info.loc = loc;
			if (myself != null && myself.diZiList.ContainsKey(showId))
			{
				//同 RoleServer 的经脉推送：有就原地更新，没有就加上
				if (myself.diZiList[showId].jingmai.ContainsKey(loc))
				{
					// Reusing the stored object lets bytesReadFrush update it in place, so other
					// references to it see the new values.
					info = myself.diZiList[showId].jingmai[loc];
				}
				else
				{
					myself.diZiList[showId].jingmai.Add(loc, info);
				}
			}
			// Runs even when the player or disciple is missing; the values then go into a fresh
			// object that is not stored.
			info.bytesReadFrush(data);
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("DIZI_JINGMAI_FRUSH");
		}
	}
}
