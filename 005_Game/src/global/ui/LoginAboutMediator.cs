/*
 * Handles SELECTFIRSTDISCIPLE: clears the loading cover and passes the offered dizi to
 * CreatPlayerUI.
 */
using System.Collections.Generic;
using game.facade.login;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 首次进入游戏：把服务器给的几个弟子交给新建门派界面去选。
/// </summary>
public class LoginAboutMediator : Mediator
{
	public LoginAboutMediator() : base("LoginAboutMediator") {
	}

	public override List<string> ListNotificationInterests {
		get { return new List<string> { LoginFacadeCMD.SELECTFIRSTDISCIPLE }; }
	}

	public override void HandleNotification(INotification notification) {
		Loading.Instance.isLoading(false);
		// ShowLayer(0) is relied on to create CreatPlayerUI when it is missing.
		if (CreatPlayerUI.Instance == null) {
			GUIManage.Instance.ShowLayer(0);
		}
		// The body must be a DiZiData array, or the cast throws.
		CreatPlayerUI.Instance.ShowFirstDiZi((DiZiData[])notification.Body);
	}
}
