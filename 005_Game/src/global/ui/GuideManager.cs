/*
 * Runs the guide overlay. showGuide records the step, points the circle and hand at a target and
 * subscribes to that target's click. A click on the current target calls GuildClickFun, which
 * stores the step locally, sends GUIDE_SET with the index, closes the overlay and advances
 * NowIndex. UICamera.CurrentGuidGameObject holds the one object the guide allows.
 */
using game.facade;
using game.util;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 新手引导（预设 UI/Guide/Guide）：NowIndex 是当前步骤；showGuide 把手和光圈放到要点的按钮上，
/// 只许点它；点了（GuildClickFun）就收起引导，告诉服务器这一步做完（GUIDE_SET），进到下一步。
/// NowIndex 登录时由 DataManager.SetGuildData 按服务器记下的进度定：第一个没做的步骤，都做完了为 0。
/// </summary>
public class GuideManager : MonoBehaviour
{
	public enum secondShangZhenEnum { First, Second }

	public static GuideManager Instance;
	/// <summary>
	/// 0 means no guide runs; DataManager.SetGuildData sets it at login.
	/// </summary>
	public static int NowIndex { get; set; }
	public static bool isShow;
	public GameObject GuidQiu;
	public GameObject GuidHand;
	public secondShangZhenEnum secondShangZhenStatus;

	void Awake()
	{
		Instance = this;
	}

	public void init()
	{
		GuidQiu.SetActive(false);
		GuidHand.SetActive(false);
		isShow = false;
		UICamera.CurrentGuidGameObject = null;
	}

	// target 是要点的按钮；光圈偏移 offset，手在 handPos；flag 为假时不显示手，显示时手转着闪（StartTexiao）
	public void showGuide(int step, GameObject target, Vector2 offset, Vector3 handPos, bool flag = true)
	{
		NowIndex = step;
		isShow = true;
		UICamera.CurrentGuidGameObject = target;
		Vector3 p = target.transform.position;
		GuidQiu.transform.position = p;
		// The circle first sits on the target's world position; the offset is then added in local
		// units.
		GuidQiu.transform.localPosition += new Vector3(offset.x, offset.y, 0);
		GuidQiu.SetActive(true);
		GuidHand.transform.position = p;
		GuidHand.transform.localPosition += handPos;
		GuidHand.SetActive(flag);
		if (flag)
			GuidHand.GetComponent<GuidHandControler>().StartTexiao();
		// Each call adds the handler once more; it removes itself on the first click of that
		// target.
		UIEventListener.Get(target).onClick += OnTargetClick;
	}

	// 点到了引导指着的按钮
	void OnTargetClick(GameObject go)
	{
		// Unsubscribes even when the click does not match the current guide target, so that stale
		// subscriptions are cleared.
		UIEventListener.Get(go).onClick -= OnTargetClick;
		if (isShow && go == UICamera.CurrentGuidGameObject)
			GuildClickFun();
	}

	// 同 showGuide，手直接放在 handPos（屏幕坐标，用于主界面地图上的关卡）
	public void showGuide2(int step, GameObject target, Vector2 offset, Vector3 handPos, bool flag)
	{
		// Passes zero and then overwrites the hand's local position, so handPos is absolute here,
		// not an offset.
		showGuide(step, target, offset, Vector3.zero, flag);
		GuidHand.transform.localPosition = handPos;
	}

	public void closeGuide()
	{
		isShow = false;
		UICamera.CurrentGuidGameObject = null;
		GuidQiu.SetActive(false);
		GuidHand.SetActive(false);
	}

	// 引导的按钮被点了：记下这一步做过了，收起，进到下一步
	public void GuildClickFun()
	{
		// The key is the bare step number, the same key DataManager stores the server's record
		// under.
		PlayerPrefs.SetInt(NowIndex.ToString(), 1);
		Dictionary dic = new Dictionary();
		dic["index"] = NowIndex;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("GUIDE_SET", dic);
		closeGuide();
		// Advances after closing; the next showGuide call overrides this with its own step.
		NowIndex++;
	}
}
