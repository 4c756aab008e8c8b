/*
 * Fills the award tip for a recruited disciple's souls and points its close button at Close, which
 * destroys the tip.
 */
using UnityEngine;

/// <summary>
/// 奖励提示（预设 Tips/TipsAward）：招贤得到的弟子魂魄。
/// </summary>
public class TipsAward : MonoBehaviour
{
	public static TipsAward instance;

	void Awake()
	{
		instance = this;
	}

	public void ShowZhaoXianHunPo(int diziId, int num)
	{
		Transform slot = transform.FindChild("Slot");
		// Passing -diziId makes setSoltHelper treat the slot as that disciple's souls, so the soul
		// mark shows. A num of 1 leaves the count blank.
		UITools.setSoltHelper(slot, slot.Find("name"), slot.Find("pinzhi"), UITools.GetQuality1, slot.Find("Texture"), slot.Find("num"), num, -diziId, slot.Find("hunpo"));
		// A five-digit positive id goes through the disciple table, e.g. 10023 with num 5 shows
		// that disciple's name and "x5".
		UITools.SetUILabel(transform.FindChild("Label"), "获得 " + UITools.GetNameFromID(diziId) + " 魂魄 x" + num);
		UIButtonMessage msg = transform.FindChild("ButtonClose").GetComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = "Close";
	}

	void Close()
	{
		UITools.destroyGameObject(gameObject);
	}
}
