/*
 * Guide tip whose button closes it and runs the callback given to setCallback. For guide steps 51
 * and 31 it parks the callback in a static slot instead.
 */
using System;
using UnityEngine;

/// <summary>
/// 新功能引导提示（预设 TipsGuide）：说明 GuideManager.NowIndex 这一步，点“前往”关闭并执行回调。
/// 上阵第三个弟子（51）、首个 VIP 奖励（31）的回调要等对应界面打开再执行：交给 SpecialCallBackFor…，并立起标记。
/// </summary>
public class TipsGuideControl : MonoBehaviour
{
	public static Action SpecialCallBackForJingJi;
	public static Action SpecialCallBackForShangZhen;
	public static Action SpecialCallBackForVIPAward;
	public static bool SpecialFlagForShangZhen;
	public static bool SpecialFlagForVIPAward;
	private Action callback;

	/// <summary>
	/// Go is reached only through the button wiring set here, so this call must come before the
	/// player can press the button.
	/// </summary>
	public void setCallback(Action callback)
	{
		this.callback = callback;
		UIButtonMessage msg = transform.FindChild("Button").GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = "Go";
	}

	void Go()
	{
		// At step 51 nothing runs now: SpecialCallBackForShangZhen holds the callback and the flag
		// is raised. A later visit overwrites the stored callback.
		if (GuideManager.NowIndex == 51)
		{
			SpecialFlagForShangZhen = true;
			SpecialCallBackForShangZhen = callback;
		}
		else if (GuideManager.NowIndex == 31)
		{
			SpecialFlagForVIPAward = true;
			SpecialCallBackForVIPAward = callback;
		}
		else if (callback != null)
			callback();
		// The tip is destroyed in every branch, including when callback is null.
		UITools.destroyGameObject(gameObject);
	}
}
