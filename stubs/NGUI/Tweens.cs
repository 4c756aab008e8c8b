// Stand-in for NGUI's tweens (UITweener, TweenPosition/Rotation/Alpha/Scale, UIButtonTween), written for this project: they reach their end value over frame time.
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public delegate void OnFinished(UITweener tween);

	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public int tweenGroup;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;
	// Added by the game: a value the finished handler reads back.
	public object data;
	float factor;
	int direction = 1;
	float waited;

	void Update()
	{
		if (waited < delay) { waited += Time.deltaTime; return; }
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor += step * direction;
		if (style == Style.Loop && factor > 1f) factor -= (float)System.Math.Floor(factor);
		else if (style == Style.PingPong && (factor > 1f || factor < 0f)) { factor = Mathf.Clamp01(factor); direction = -direction; }
		if (style == Style.Once && (factor >= 1f || factor <= 0f)) {
			factor = Mathf.Clamp01(factor);
			Sample(factor);
			enabled = false;
			if (onFinished != null) onFinished(this);
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			return;
		}
		Sample(factor);
	}

	protected abstract void Sample(float f);

	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	public void Reset()
	{
		factor = direction < 0 ? 1f : 0f;
		waited = 0f;
		Sample(factor);
	}

	public void Toggle()
	{
		// Only flips the last direction, whatever the factor; NGUI's Toggle instead runs backward
		// when the factor is above 0 and forward when it is 0.
		direction = -direction;
		enabled = true;
	}

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.factor = 0f;
		comp.direction = 1;
		comp.waited = comp.delay;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.onFinished = null;
		comp.enabled = true;
		return comp;
	}

	protected static void EndNow(UITweener comp)
	{
		if (comp.duration > 0f) return;
		comp.Sample(1f);
		comp.enabled = false;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		EndNow(comp);
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		EndNow(comp);
		return comp;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	/// <summary>
	/// Lerps the Euler angles themselves, so a y of 350 to 10 turns 340 degrees through 180, where
	/// NGUI slerps between the two rotations and turns 20 degrees.
	/// </summary>
	protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation comp = Begin<TweenRotation>(go, duration);
		comp.from = go.transform.localEulerAngles;
		comp.to = rot.eulerAngles;
		EndNow(comp);
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	float own = 1f;

	public float alpha
	{
		get {
			UIWidget w = gameObject.GetComponent<UIWidget>();
			if (w != null) return w.alpha;
			UIPanel p = gameObject.GetComponent<UIPanel>();
			return p != null ? p.alpha : own;
		}
		set {
			UIWidget w = gameObject.GetComponent<UIWidget>();
			UIPanel p = gameObject.GetComponent<UIPanel>();
			if (w != null) w.alpha = value;
			else if (p != null) p.alpha = value;
			else own = value;
		}
	}

	protected override void Sample(float f) { alpha = Mathf.Lerp(from, to, f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.alpha;
		comp.to = alpha;
		EndNow(comp);
		return comp;
	}
}

public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public int tweenGroup;
	public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;

	void OnClick() { if (enabled) Play(true); }

	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if (playDirection == AnimationOrTween.Direction.Reverse) forward = !forward;
		foreach (UITweener tw in go.GetComponentsInChildren<UITweener>(true)) {
			if (tw.tweenGroup != tweenGroup) continue;
			if (playDirection == AnimationOrTween.Direction.Toggle) tw.Toggle();
			else tw.Play(forward);
		}
	}
}
