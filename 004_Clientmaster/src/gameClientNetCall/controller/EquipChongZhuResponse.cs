/*
 * Handles the reply for one equipment piece. On failure it shows the returned message. On success
 * it reads the new EquipVO2 and puts it in place of the old object, both in the hero's equipment
 * list and in every disciple's equip slots, then notifies EQUIP_FACADE with the onlyId.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.facade.data;
using game.model.proxy;
using com.game.common.game.model.vo.equip;
using game.model.vo.HeroPlayer;
using game.log;
using game.util;
using game.model.vo.goods;
using game.model.proxy.roles;

public class EquipChongZhuResponse : BaseResponse
{
    override public void onFault(IByteBuffer data)
    {
        LanguageData lanPac = LanguageKit.getLanguageReponse(data);
        Log.log("返回装备技能信息错误:");

        (PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE) as GameFacade).SendNotification("SHOW_SYSTEM_INFO", false);
        NoticeManager.sendSysWindow(lanPac);
    }

    override public void onSuccess(IByteBuffer data)
    {
        HeroPlayerInfoProxy hero = (DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO) as HeroPlayerInfoProxy);

        EquipVO2 vo = new EquipVO2();
        vo.bytesRead(data);

        // This only replaces an entry: a reply whose onlyId is missing from equipList is not
        // added.
        if (hero.Data.equipList.ContainsKey( vo.onlyId))
        {
            hero.Data.equipList[vo.onlyId] = vo;
        }

        foreach (KeyValuePair<int, HeroPlayerInfoVO> item in hero.Data.diZiList)
        {
            if (item.Value.equip != null)
            {
                for (int i = 0; i < item.Value.equip.Count; i++)
                {
                    if (item.Value.equip[i].onlyId == vo.onlyId)
                    {
                        // The scan stops at the first matching slot for each disciple but goes on
                        // through the other disciples.
                        item.Value.equip[i] = vo;
                        break;
                    }
                }
            }
        }


        (PureMVC.Patterns.Facade.GetInstance("EQUIP_FACADE") as GameFacade).SendNotification("EQUIP_CHONGZHU", vo.onlyId);
    }
}
