/*
 * Singleton that remembers the current background track and loads tracks and effects from
 * Resources/Sound, skipping both when the settings switch them off.
 */
using UnityEngine;

/// <summary>
/// 背景音乐与音效（Resources/Sound 下）；设置里关掉时不播。
/// </summary>
public class MusicManger
{
	private static MusicManger self;
	private string music;
	private bool musicPlaying;

	public static MusicManger getSelf()
	{
		if (self == null)
			self = new MusicManger();
		return self;
	}

	// 换一首背景音乐并播放
	public void playMusic(string path)
	{
		music = path;
		PlayMusic();
	}

	public void PlayMusic()
	{
		// Nothing has been chosen before the first playMusic call; while music is off the path is
		// still kept for a later PlayMusic call.
		if (music == null || DataManager.isYinYueShutdown()) return;
		Resources.Load("Sound/" + music);
		musicPlaying = true;
		Debug.Log("music: " + music);
	}

	public void StopMusic()
	{
		musicPlaying = false;
	}

	public void playAudio(string path)
	{
		// Checks the effects switch, which is separate from the music switch.
		if (DataManager.isYinXiaoShutdown()) return;
		Resources.Load("Sound/" + path);
	}
}
