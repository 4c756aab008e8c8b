/*
 * Shows or hides the busy cover, optionally hiding it automatically after a number of seconds.
 */
using UnityEngine;

/// <summary>
/// 忙碌转圈（预设 UI/Loading）：显示时挡住界面，seconds 大于 0 时到时自动隐藏。
/// </summary>
public class Loading : MonoBehaviour
{
	public static Loading Instance;

	void Awake()
	{
		Instance = this;
	}

	public void isLoading(bool show, int seconds = 0)
	{
		// Every call cancels a pending auto-hide, so a later show without seconds keeps the cover
		// up.
		CancelInvoke("Hide");
		gameObject.SetActive(show);
		if (show && seconds > 0)
			Invoke("Hide", seconds);
	}

	void Hide()
	{
		gameObject.SetActive(false);
	}
}
