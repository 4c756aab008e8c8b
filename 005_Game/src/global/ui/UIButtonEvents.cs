/*
 * Relays a click on its own GameObject to target as an OnClick message carrying a Dictionary with
 * the clicked object and data.
 */
using game.util;
using UnityEngine;

/// <summary>
/// 点击时把 {gameobject: 被点的物体, data: 数据} 交给目标的 OnClick(Dictionary)；没有目标时不发送。
/// init(点击, 按下)：点击时是否发送；按下不另发送。
/// </summary>
public class UIButtonEvents : MonoBehaviour
{
	public GameObject target;
	public object data;
	private bool onClick = true;

	/// <summary>
	/// Until this runs, target is null and clicks send nothing.
	/// </summary>
	public void init(GameObject target, object data) {
		this.target = target;
		this.data = data;
	}

	public void init(bool onClick, bool onPress) {
		this.onClick = onClick;
	}

	void OnClick() {
		if (!onClick || target == null) return;
		Dictionary dic = new Dictionary();
		dic["gameobject"] = gameObject;
		dic["data"] = data;
		// DontRequireReceiver means a target without an OnClick method raises no error.
		target.SendMessage("OnClick", dic, SendMessageOptions.DontRequireReceiver);
	}
}
