/*
 * Builds a frame animation as a new child of parent and re-raises its completion as
 * PlayCompleteEvent, with this object as sender. end destroys that child.
 */
using System;
using UnityEngine;

/// <summary>
/// 一段帧特效：在 parent 下建 effect 物体，按 name 前缀的帧图播放；不循环时播完发出 PlayCompleteEvent。
/// </summary>
public class SpriteEffectAnimation : IAnimation
{
	public static int DEFAULT_SPEED = 24;
	public GameObject effect;
	public event EventHandler PlayCompleteEvent;

	public SpriteEffectAnimation(GameObject parent, string name, int framesPerSecond, bool loop)
	{
		effect = NGUITools.AddChild(parent);
		// The name matches what Unity gives an instance of a prefab called name.
		effect.name = name + "(Clone)";//同特效预设实例化出来的名字
		effect.AddComponent<UISprite>();
		UISpriteAnimation ani = effect.AddComponent<UISpriteAnimation>();
		ani.namePrefix = name;
		ani.framesPerSecond = framesPerSecond;
		ani.loop = loop;
		// The trigger raises its event on the effect object. This handler forwards it, so
		// subscribers see the animation object and never the trigger.
		effect.AddComponent<SpriteEffectTrigger>().PlayCompleteEvent += (sender, e) => {
			if (PlayCompleteEvent != null)
				PlayCompleteEvent(this, e);
		};
		ani.addEventListener(effect, UISpriteAnimation.EVENT_PLAY_EOMPLETE);
	}

	// 停止并移除特效
	public void end()
	{
		UnityEngine.Object.Destroy(effect);
	}
}
