/*
 * Timer for a 3D effect. The constructor registers with MyUpdateManager every frame; onUpdate
 * counts PLAY_TIME down by the elapsed seconds and, once it reaches zero, unregisters and raises
 * PlayCompleteEvent.
 */
using System;

/// <summary>
/// 3D 特效（名字以 _3D 结尾）：播放一段时间后通知播完
/// </summary>
public class PatAnimation : IAnimation
{
	public const float PLAY_TIME = 0.5f;

	public event EventHandler PlayCompleteEvent;
	public string name;
	float left = PLAY_TIME;
	MyUpdateManager.OnUpdate update;

	public PatAnimation(string name)
	{
		this.name = name;
		update = onUpdate;
		MyUpdateManager.AddUpdate(this, 1, update);
	}

	void onUpdate(float time)
	{
		left -= time;
		if (left > 0) {
			return;
		}
		MyUpdateManager.RemoveUpdate(update);
		if (PlayCompleteEvent != null) {
			PlayCompleteEvent(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Unregisters without raising PlayCompleteEvent.
	/// </summary>
	public void end()
	{
		MyUpdateManager.RemoveUpdate(update);
	}
}
