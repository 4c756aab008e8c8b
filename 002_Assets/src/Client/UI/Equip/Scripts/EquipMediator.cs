/*
 * Maps equipment PureMVC notifications onto the equipment, forge and disciple controllers,
 * clearing the loading state first. Bodies are typed per name: raw data for EQUIP_INIT, an
 * EquipVO2 for EQUIP_LEVEL and a boxed long hero-equip id for EQUIP_CHONGZHU.
 */
using com.game.common.game.model.vo.equip;
using PureMVC.Patterns;
using System.Collections.Generic;

public class EquipMediator : Mediator
{
    public EquipMediator(string key)
    {
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("EQUIP_INIT");
            list.Add("EQUIP_ZHUANGBEI");
            list.Add("EQUIP_LEVEL");
			list.Add("EQUIP_SELL");
			list.Add("EQUIP_CHONGZHU");
            return list;
        }
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "EQUIP_INIT":
                EquipControl.Instance.UpdateData(notification.Body);
                break;
            case "EQUIP_ZHUANGBEI":
                DiZiAboutControl.Instance.UpdateDiZiEquip();
                break;
            case "EQUIP_LEVEL":
                EquipVO2 vo = (EquipVO2)notification.Body;
                // The same VO drives the forge effect first and then the strengthen panel refresh.
                ForgeControl.Instance.ForgeEffect(vo);
                ForgeControl.Instance.UpdateUIQiangHua(vo);
                break;
            case "EQUIP_SELL":
					EquipControl.Instance.Resposition();
                break;
            case "EQUIP_CHONGZHU":
				// The id is looked up in the hero's equipList; an id absent from it, or a null
				// forge instance, leaves the panel unchanged and does not throw.
				if(ForgeControl.Instance != null){
					long heroEquipId = (long)notification.Body;
					if(KindUtil.GetHeroInfo().equipList.ContainsKey(heroEquipId)){			
						EquipVO2 equipVO = KindUtil.GetHeroInfo().equipList[heroEquipId];
						ForgeControl.Instance.UpdateUIChongZhu(equipVO); 
					}

				}
				break;

        }
    }
}
