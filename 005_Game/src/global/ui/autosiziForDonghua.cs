/*
 * Scales its object from zero up to its current scale over 0.3 s, then calls onDone.
 */
using System;
using UnityEngine;

/// <summary>
/// 关卡图上的出现动画：从小放大到原大小，播完回调。
/// </summary>
public class autosiziForDonghua : MonoBehaviour
{
	public void playAnimation(Action onDone)
	{
		TweenScale tween = TweenScale.Begin(gameObject, 0.3f, transform.localScale);
		// Begin takes the current scale as the end value. from is set after Begin, so the tween
		// starts at zero.
		tween.from = Vector3.zero;
		tween.onFinished = delegate(UITweener t) { onDone(); };
	}
}
