/*
 * Base for screens: subclasses override InitData, UpdateData and ChangeUIFinish. Close asks the
 * ancestors to pop the screen, and ChangeUI swaps tab panels that share the name of the clicked
 * button.
 */
using UnityEngine;

/// <summary>
/// 界面基类：GUIManage 打开界面后发 InitData；中介者用 UpdateData 刷新；
/// 按钮用 Close 关闭、用 ChangeUI 切换分页（分页是与按钮同名的子物体）。
/// </summary>
public class GUIControl : MonoBehaviour
{
	// 当前选中的分页按钮
	protected GameObject defaultGameObj;

	protected virtual void InitData()
	{
	}

	public virtual void UpdateData(params object[] v)
	{
	}

	// 交给上层的 GUIManage.CloseRequestUI 出栈并销毁
	protected virtual void Close()
	{
		// Sends to every ancestor up to the root, not only the parent, so each ancestor that has
		// CloseRequestUI receives it; ancestors without it are skipped silently.
		for (Transform t = transform.parent; t != null; t = t.parent)
			t.SendMessage("CloseRequestUI", gameObject, SendMessageOptions.DontRequireReceiver);
	}

	// 隐藏旧分页，显示与所点按钮同名的分页
	protected virtual void ChangeUI(GameObject clicked)
	{
		// There is no previous tab on the first call, so nothing is hidden.
		if (defaultGameObj != null)
			transform.FindChild(defaultGameObj.name).gameObject.SetActive(false);
		defaultGameObj = clicked;
		// FindChild returns null when no child has the button's name, and reading gameObject from
		// it then throws.
		GameObject panel = transform.FindChild(clicked.name).gameObject;
		panel.SetActive(true);
		ChangeUIFinish(panel, clicked);
	}

	protected virtual void ChangeUIFinish(GameObject newPanel, GameObject clickItemObj)
	{
	}
}
