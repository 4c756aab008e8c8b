/*
 * PureMVC mediator that acts only on the notification matching its own name. It hides the loading
 * indicator and passes the body to the helper screen if one is open.
 */
using System.Collections.Generic;
using com.game.common.game.ZhuShou;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 助手（成就、每日任务）的领取、更新、增加、移除，交给打开着的助手界面。
/// 每个实例只处理与自己同名的消息。
/// </summary>
public class ZhuShouMeDiator : Mediator
{
	public ZhuShouMeDiator(string key) : base(key) { }

	public override List<string> ListNotificationInterests {
		get { return new List<string> { "ZhuShouLingQu", "ZhuShouGengXin", "ZhuShouZengJia", "ZhuShouYiChu" }; }
	}

	public override void HandleNotification(INotification notification) {
		// All four names are subscribed, so a mediator named "ZhuShouGengXin" acts only on that
		// notification and ignores the others.
		if (m_mediatorName != notification.Name) return;
		// Loading is cleared even when no helper screen is open.
		Loading.Instance.isLoading(false);
		if (ZhuShouController.instance != null) {
			ZhuShouController.instance.UpdateAndData(notification.Body);
			// The body must be a ZhuShouInfoVO or the cast throws. It goes to UpdateAndData first,
			// then to ZhuShouUpData.
			ZhuShouController.instance.ZhuShouUpData((ZhuShouInfoVO)notification.Body);
		}
	}
}
