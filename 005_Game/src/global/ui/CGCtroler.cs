/*
 * Plays the CG animation once, and when the default clip's length has elapsed marks it finished
 * and calls onFinish.
 */
using System;
using UnityEngine;

/// <summary>
/// 开场 CG（预设 CGPrefab）：播放它的动画，播完回调 onFinish。
/// </summary>
public class CGCtroler : MonoBehaviour
{
	public static CGCtroler instance;
	public bool isFinished;
	public Action onFinish;

	void Awake()
	{
		instance = this;
	}

	public void PlayCG()
	{
		isFinished = false;
		Animation anim = GetComponent<Animation>();
		anim.Play();
		// Finish is timed from the default clip's length; if Stop runs first it cancels this, so
		// onFinish never fires.
		Invoke("Finish", anim.clip.length);
	}

	public void Stop()
	{
		CancelInvoke("Finish");
		isFinished = true;
	}

	void Finish()
	{
		isFinished = true;
		if (onFinish != null)
			onFinish();
	}
}
