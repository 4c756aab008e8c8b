/*
 * Handles plunder PureMVC notifications after clearing the loading state. Get_SuiPianInfo either
 * starts the plunder flow or, if the plunder UI instance already exists, pushes the new
 * LveDuoInfoVO into it under the key "data". The other names forward a role list, a boxed bool
 * merge result or a refresh call to their controllers.
 */
using com.game.common.game.model.vo.lveduo;
using PureMVC.Patterns;
using System.Collections.Generic;

public class LveDuoMediator : Mediator
{
    public LveDuoMediator(string key)
    {
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
			list.Add("Get_SuiPianInfo");
			list.Add("Get_LveDuoRoleslist");
			list.Add("SuiPian_HeCheng");
			list.Add("FanPaiZi");
            return list;
        }
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "Get_SuiPianInfo":
			LveDuoInfoVO lveduoVO = (LveDuoInfoVO)notification.Body;
			// With no UI open, entry is gated twice: all three fragment counts at zero shows a
			// notice instead, and a camp level below the limit for id 303 shows a level message.
			// Otherwise the helper controller handles it when present and enabled, else the UI is
			// requested directly.
			if (lveduoControl.Instance == null)
			{
				if(lveduoVO.equipNumber==0&&lveduoVO.SkillNumber==0&&lveduoVO.ZhenFaNumber==0)
				{
					SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.wukelveduosuipian));
				}
				else 
				{
					game.util.Dictionary dic = new game.util.Dictionary();
					dic["data"] = lveduoVO;
					//掠夺等级不足
					if (KindUtil.GetHeroInfo().campLv < ClientSpecialLimintCenter.getSelf().getLevelLimit(303))
					{
						SystemInfoControl.Instance.ShowInfo("亲，等级小于" + ClientSpecialLimintCenter.getSelf().getLevelLimit(303) + "级，你不能进入掠夺");
					}
					else
					{
						if (ZhuShouController.instance != null && ZhuShouController.instance.isEnable)
						{
							ZhuShouController.instance.toLveDuo(dic);
						}
						else
						{
							GUIManage.Instance.RequestFirstUI("lveduoUI", dic);
						}							
					}
				}
				
			}
			else
			{
				game.util.Dictionary items = new game.util.Dictionary();
				items["data"] = lveduoVO;
				lveduoControl.Instance.UpdateItem(items);

			}
                break;
			case "Get_LveDuoRoleslist":
				GetRolesListControl.Instance.UpdateData(notification.Body);
				break;
			case "SuiPian_HeCheng":
				lveduoControl.Instance.HeChengReslut((bool)notification.Body);
				break;
			case "FanPaiZi":
				lveduoControl.Instance.Refrush();
				break;
        }
    }
}
