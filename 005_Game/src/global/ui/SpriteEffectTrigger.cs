/*
 * Turns an OnSpriteAnimationComplete message received by its GameObject into a PlayCompleteEvent
 * raised with EventArgs.Empty.
 */
using System;
using UnityEngine;

/// <summary>
/// 帧动画播完的通知：UISpriteAnimation 播完时发来 OnSpriteAnimationComplete，这里转成 PlayCompleteEvent。
/// </summary>
public class SpriteEffectTrigger : MonoBehaviour
{
	public delegate void PlayCompleteDelegate(object sender, EventArgs e);
	public event PlayCompleteDelegate PlayCompleteEvent;

	/// <summary>
	/// The name argument is ignored. When nothing is subscribed, the message does nothing.
	/// </summary>
	void OnSpriteAnimationComplete(string name)
	{
		if (PlayCompleteEvent != null)
			PlayCompleteEvent(this, EventArgs.Empty);
	}
}
