// Stand-in for NGUI's UISpriteAnimation with the game's additions, written for this project; it derives from the game's EventDispatcher.
using UnityEngine;

public class UISpriteAnimation : EventDispatcher
{
	// Added by the game: the message sent to listeners when a play-once animation ends.
	public static string EVENT_PLAY_EOMPLETE = "OnSpriteAnimationComplete";
	// The atlas is missing art: an animation is taken to have this many frames.
	const int Frames = 8;

	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;
	// Added by the game: play once, tell the listeners, then destroy the object.
	public bool autoDestroy;
	// Added by the game: from this frame on, play at framesPerSecond2.
	public int framesChange;
	public int framesPerSecond2;
	int index;
	float delta;
	UISprite sprite;

	void Start()
	{
		sprite = GetComponent<UISprite>();
		Show();
	}

	void Update()
	{
		int fps = framesChange > 0 && index >= framesChange && framesPerSecond2 > 0 ? framesPerSecond2 : framesPerSecond;
		if (fps <= 0) return;
		delta += Time.deltaTime;
		float rate = 1f / fps;
		if (delta < rate) return;
		delta -= rate;
		if (++index < Frames) { Show(); return; }
		if (loop && !autoDestroy) { index = 0; Show(); return; }
		enabled = false;
		dispatchEvent(EVENT_PLAY_EOMPLETE, name);
		if (autoDestroy) Destroy(gameObject);
	}

	/// <summary>
	/// Names are prefix plus index; NGUI uses atlas sprites starting with the prefix.
	/// </summary>
	void Show() { if (sprite != null) sprite.spriteName = namePrefix + index; }
}
