/*
 * Routes bag-related PureMVC notifications to UI controllers. On each subscribed name it first
 * clears the loading state, then casts the body to what that name carries (goods data, an int
 * goods id or a GoodsItem list) and passes it to the matching singleton. Several branches check
 * the target controller's Instance for null, so a notification that arrives while that UI is
 * absent does nothing.
 */
using com.game.common.game.model.vo.goods;
using PureMVC.Patterns;
using System.Collections.Generic;

public class BagMediator : Mediator
{
    public BagMediator(string key)
    {
        m_mediatorName = key;
    }

    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("13");
            list.Add("BAG_USE_GOODS");
            list.Add("BAG_USE_SUCCEED");
			list.Add("BAG_USE_LOSE");
			list.Add("BAG_GET_GOODS");
			list.Add("BAG_BUY_AND_USER_SUCCEED");
			list.Add("CHANGE_NAME");
            return list;
        }
    }

    public override void HandleNotification(PureMVC.Interfaces.INotification notification)
    {
        // Runs before the switch, so even names with no work, such as BAG_USE_LOSE, end the
        // loading state.
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "13":
                if (PackageControl.Instance != null)
                    PackageControl.Instance.UpdateData(notification.Body);
                break;
            case "BAG_USE_GOODS":
                if (PackageControl.Instance != null)
                    PackageControl.Instance.UpdateData(notification.Body);
                break;
            case "BAG_USE_LOSE":
                break;
			case "BAG_USE_SUCCEED":
				// The body must be a boxed int; stamina is refreshed only for LAMIAN_ID and only
				// while the stage UI instance exists.
				int useGoodsId = (int)notification.Body;
				if(GoodsConfigData.LAMIAN_ID == useGoodsId){
					game.log.Log.LogError("亲，你成功吃了拉面");
					if(GuanQiaUIControl.instance != null){
						SystemInfoControl.Instance.ShowInfo("亲，你成功吃了拉面");
						GuanQiaUIControl.instance.updateTiLi();
					}
				}
                
                break;
			case "BAG_BUY_AND_USER_SUCCEED":
				int buyAndUseGoodsId = (int)notification.Body;
				if(GoodsConfigData.LAMIAN_ID == buyAndUseGoodsId){
					game.log.Log.LogError("亲，你成功购买了体力");
					if(GuanQiaUIControl.instance != null){
						SystemInfoControl.Instance.ShowInfo("亲，你成功购买了体力");
						GuanQiaUIControl.instance.updateTiLi();
					}
				}
				
				break;

			case "BAG_GET_GOODS":
				List<GoodsItem> getGoodsItems = (List<GoodsItem>)notification.Body;
				GetGoodsTips.Instance.ShowInfo(getGoodsItems);
				break;
			case "CHANGE_NAME":
				// The name is refreshed only if that panel clone is under the GUI root; the
				// success message shows either way.
				if (GUIManage.Instance.transform.Find("mengpaixinxiUI(Clone)") != null)
				{
					SchoolInfoControl.Instance.RefreshName();
				}
				SystemInfoControl.Instance.ShowInfo("更名成功");
				break;
        }
    }
}
