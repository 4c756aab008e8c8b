// Stand-in for NGUI's controls (buttons, UIButtonMessage, UIButtonActivate, UICheckbox, UIInput, UISlider, UIScrollBar, UIEventListener), written for this project; a click is SendMessage("OnClick").
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour { }

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;
	// Added by the game: the value sent with the message (else the button's GameObject).
	public object data;

	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

	void OnPress(bool isPressed) { if (enabled && (isPressed ? trigger == Trigger.OnPress : trigger == Trigger.OnRelease)) Send(); }

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject to = target != null ? target : gameObject;
		object value = data ?? gameObject;
		if (!includeChildren) { to.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver); return; }
		foreach (Transform t in to.GetComponentsInChildren<Transform>(true)) t.gameObject.SendMessage(functionName, value, SendMessageOptions.DontRequireReceiver);
	}
}

// A click sets the target's active state (a prefab's close without code).
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick() { if (enabled && target != null) target.SetActive(state); }
}

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public bool startsChecked = true;
	public Transform radioButtonRoot;
	public bool optionCanBeNone;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public OnStateChange onStateChange;
	bool isCheckedField;
	bool started;

	public bool isChecked { get { return isCheckedField; } set { if (radioButtonRoot == null || value || optionCanBeNone || !started) Set(value); } }

	void Start()
	{
		started = true;
		isCheckedField = !startsChecked;
		Set(startsChecked);
	}

	void OnClick() { if (enabled) isChecked = !isChecked; }

	// Added by the game: select this box from code (tabs), also before it has started.
	public void StartsChechedUI(bool state)
	{
		startsChecked = state;
		Set(state);
	}

	// Added by the game: set the state from code, as a click would.
	public void ChechedUI(bool state) { Set(state); }

	void Set(bool state)
	{
		if (!started) { isCheckedField = startsChecked = state; return; }
		if (state == isCheckedField) return;
		if (state && radioButtonRoot != null)
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
		isCheckedField = state;
		if (onStateChange != null) onStateChange(state);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIInput : MonoBehaviour
{
	public string text = "";
	public string defaultText = "";
	public UILabel label;
	public bool selected;
}

public class UISlider : MonoBehaviour
{
	float value = 1f;
	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UIScrollBar : MonoBehaviour
{
	float value;
	public float scrollValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener l = go.GetComponent<UIEventListener>();
		return l != null ? l : go.AddComponent<UIEventListener>();
	}
}

public class UIForwardEvents : MonoBehaviour
{
	public GameObject target;
	public bool onHover, onPress, onDrag;

	void OnHover(bool isOver) { if (onHover && target != null) target.SendMessage("OnHover", isOver, SendMessageOptions.DontRequireReceiver); }
	void OnPress(bool pressed) { if (onPress && target != null) target.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver); }
	void OnDrag(Vector2 delta) { if (onDrag && target != null) target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver); }
}

// Game-side addition: put on buy and confirm buttons; the stand-in keeps no lock.
public class UIButtonLock : MonoBehaviour { }
