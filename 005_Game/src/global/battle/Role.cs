/*
 * Drives one battle model's sprite animation. play swaps the sprite prefix, and after PLAY_TIME
 * seconds playOver switches back to stand and raises PlayCompleteEvent.
 */
using System;
using UnityEngine;

/// <summary>
/// 战斗角色的表现（挂在模型的 spriteRole 上）：播放动作，播完后发出 PlayCompleteEvent
/// </summary>
public class Role : MonoBehaviour
{
	public const string ACTION_ATK = "atk";
	public const float PLAY_TIME = 0.3f;

	public delegate void PlayCompleteDelegate(object sender, EventArgs e);
	public event PlayCompleteDelegate PlayCompleteEvent;

	public StartBattleData sbd;
	public bool isRight;
	public UISlider blood;

	/// <summary>
	/// 播放动作（精灵名 showId_动作_帧），PLAY_TIME 秒后回到站立并通知
	/// </summary>
	public void play(string action)
	{
		setAction(action);
		// Cancels a pending playOver, so a new action restarts the 0.3 s timer.
		CancelInvoke("playOver");
		Invoke("playOver", PLAY_TIME);
	}

	void playOver()
	{
		setAction("stand");
		if (PlayCompleteEvent != null) {
			PlayCompleteEvent(this, EventArgs.Empty);
		}
	}

	void setAction(string action)
	{
		UISpriteAnimation animation = GetComponent<UISpriteAnimation>();
		if (animation != null && sbd != null) {
			// For example, showId 1001 and action atk give "1001_atk_". Nothing changes without a
			// UISpriteAnimation or sbd.
			animation.namePrefix = sbd.showId + "_" + action + "_";
		}
	}
}
