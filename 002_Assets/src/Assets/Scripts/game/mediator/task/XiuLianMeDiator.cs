/*
 * Routes game-server notifications for the cultivation screens to whichever of the two cultivation
 * controls has a live static instance. The instance is registered under a key, and although it
 * declares interest in eight notification names, it acts only on the one whose name equals that
 * key. Before dispatch it hides the loading indicator. Each case then null-checks
 * XiuLianControl.instance and DiZiXiuLianControl.instance separately, so only the screens that are
 * open get updated. Store results are also passed to outside listeners through the static
 * StoreUpdateEvent.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class XiuLianMeDiator : Mediator
{
    /// <summary>
    /// Raised for each handled STORE_UPDATA notification with the raw body, which is null when the
    /// purchase failed.
    /// </summary>
    public delegate void StoreUpdateDelegate(object data);
    public static event StoreUpdateDelegate StoreUpdateEvent;
    public XiuLianMeDiator(string key) : base(key) { }
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string> {
            "XiuLianBiao",
            "XiuLianDaoJu",
            "XiuLian",
            "XiuLianShuaXin",
            "XiuLianNetUp",
            "BAG_USE_GOODS",
            "STORE_UPDATA",
            "ShengWang_Update"
            };
            return list;
        }
    }
    private static Dictionary<string, int> kj;
    public override void HandleNotification(INotification notification)
    {
        // Any notification whose name differs from this mediator's key is ignored, so a mediator
        // registered as "XiuLian" never runs the other cases.
        if (m_mediatorName != notification.Name) return;
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "XiuLianBiao":
                if (DiZiXiuLianControl.instance != null)
                {
                    if (notification.Body != null)
                        DiZiXiuLianControl.instance.xiaoLianBiaoClient(notification.Body as Dictionary<int, XiuLianBiaoClient>);
                    else
                        DiZiXiuLianControl.instance.xiaoLianBiaoClient(null);
                }
                break;
            case "XiuLianDaoJu":
                if (XiuLianControl.instance != null)
                    XiuLianControl.instance.xiaoLianDaoJuClient(Convert.ToBoolean(notification.Body));
                if (DiZiXiuLianControl.instance != null) {
                    DiZiXiuLianControl.instance.DataUpUI();
                }
                break;
            case "XiuLian":
                // Only a XiuLianClient body is forwarded; any other body is dropped silently.
                if (DiZiXiuLianControl.instance != null && notification.Body != null && notification.Body is XiuLianClient)
                    DiZiXiuLianControl.instance.xiaoLianClient(notification.Body as XiuLianClient);
                break;
            case "XiuLianShuaXin":
                if (DiZiXiuLianControl.instance != null)
                    DiZiXiuLianControl.instance.xiaoLianShuaXinClient(Convert.ToBoolean(notification.Body));
                break;
            case "XiuLianNetUp":
                if (XiuLianControl.instance != null)
                    XiuLianControl.instance.xiuLianNetUp();
                break;
            case "STORE_UPDATA":
                // A null body means the purchase failed, so the error text is shown and neither
                // control is told of a success.
                if (notification.Body == null)
                    SystemInfoControl.Instance.ShowInfo("亲，俺对不住了。物品购买错误！");
                else
                {
                    if (XiuLianControl.instance != null)
                        XiuLianControl.instance.ShopGoodsSucced();
                    if (DiZiXiuLianControl.instance != null)
                        DiZiXiuLianControl.instance.ShopGoodsSucced();
                }
                // Listeners are invoked after the controls, for failures as well as successes.
                if (StoreUpdateEvent != null)
                {
                    StoreUpdateEvent(notification.Body);
                }
                break;
            case "BAG_USE_GOODS":
                // Using a bag item is reported to both controls as a success; the body is not
                // read.
                if (XiuLianControl.instance != null)
                    XiuLianControl.instance.xiaoLianDaoJuClient(true);
                if (DiZiXiuLianControl.instance != null)
                    DiZiXiuLianControl.instance.UseDaoJuResult(true);
                break;
            case "ShengWang_Update":
                if (XiuLianControl.instance != null)
                    XiuLianControl.instance.UpdateData();
                if (DiZiXiuLianControl.instance != null)
                    DiZiXiuLianControl.instance.shengWangUp();
                break;
        }
    }
}
