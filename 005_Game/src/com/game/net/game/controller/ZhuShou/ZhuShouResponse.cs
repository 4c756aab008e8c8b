/*
 * Reads the claim result, marks the matching local achievement and daily task as claimed when it
 * succeeded, then sends ZhuShouLingQu with the result to the helper facade either way.
 */
using com.game.common.game.ZhuShou;
using com.game.net;
using game.facade;
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;

namespace com.game.net.game.controller.ZhuShou
{
	// 应答：int id,bool 领取成功 → 改 HPI 的成就/每日任务 → ZhuShou_FACADE:ZhuShouLingQu(ZhuShouInfoVO)
	public class ZhuShouResponse : BaseResponse
	{
		public override void onFault(IByteBuffer data)
		{
			NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
			PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
		}

		public override void onSuccess(IByteBuffer data)
		{
			ZhuShouInfoVO vo = new ZhuShouInfoVO();
			vo.id = data.readInt();
			vo.lingQuChengGong = data.readBoolean();
			vo.init("ZhuShouLingQu");
			SchoolInfoVO myself = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			// A failed claim or a missing player leaves local data unchanged.
			if (vo.lingQuChengGong && myself != null)
			{
				// The id is checked in both maps, so an id present in each gets both updated.
				if (myself.chengJiuInfos.ContainsKey(vo.id))
				{
					myself.chengJiuInfos[vo.id].lingQuChengGong = true;
				}
				if (myself.meiRiRenWuInfoVOs.ContainsKey(vo.id))
				{
					myself.meiRiRenWuInfoVOs[vo.id].lingQuChengGong = true;
					myself.meiRiRenWuInfoVOs[vo.id].zhuangTai = 3;
				}
			}
			PureMVC.Patterns.Facade.GetInstance("ZhuShou_FACADE").SendNotification("ZhuShouLingQu", vo);
		}
	}
}
