/*
 * Scales the map by screen height over 640 and puts its x at the left screen edge; for example,
 * 1080 pixels high gives a scale of 1.6875.
 */
using UnityEngine;

/// <summary>
/// 关卡大地图按屏幕高度缩放（设计尺寸 960x640），左边贴齐屏幕左边。
/// </summary>
public class AutoMapPosition : MonoBehaviour
{
	public void AutoPosition()
	{
		float scale = Screen.height / 640f;
		transform.localScale = new Vector3(scale, scale, 1f);
		transform.localPosition = new Vector3(-Screen.width / 2f, 0, transform.localPosition.z);
	}
}
