/*
 * Wraps PlayerPrefs keys for local settings. Unset string keys read as empty and unset int keys
 * read as 0, so every flag starts false and every guide step starts not done. Guide steps are
 * stored under their bare step number as key. SetGuildData copies the server's guide record into
 * those keys and picks GuideManager.NowIndex; GuideManager.GuildClickFun later writes the same
 * keys.
 */
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using UnityEngine;

/// <summary>
/// 存在本机的设置（PlayerPrefs）：账号、新手引导的进度、音效音乐开关、看过的 CG 与剧情动画。
/// </summary>
public static class DataManager
{
	private const string PLAYER_NAME = "PlayerName";
	private const string PLAYER_PWD = "PlayerPwd";
	private const string CG_PLAYED = "CGPlayed";
	private const string YIN_XIAO_SHUT_DOWN = "YinXiaoShutDown";
	private const string YIN_YUE_SHUT_DOWN = "YinYueShutDown";
	private const string JUQING_DONGHUA = "JuqingDonghua_";
	private const string JUQING = "Juqing_";

	public static string PlayerName {
		get { return PlayerPrefs.GetString(PLAYER_NAME); }
		set { PlayerPrefs.SetString(PLAYER_NAME, value); }
	}

	public static string PlayerPwd {
		get { return PlayerPrefs.GetString(PLAYER_PWD); }
		set { PlayerPrefs.SetString(PLAYER_PWD, value); }
	}

	/// <summary>
	/// 开场 CG 播过后不再为空
	/// </summary>
	public static string CGPlayed {
		// Returns an empty string until a value has been set.
		get { return PlayerPrefs.GetString(CG_PLAYED); }
		set { PlayerPrefs.SetString(CG_PLAYED, value); }
	}

	/// <summary>
	/// 新手引导 guideId 的状态：0 还没做过
	/// </summary>
	public static int GetGuild(string guideId) {
		// A step never stored reads as 0 and so counts as not done.
		return PlayerPrefs.GetInt(guideId);
	}

	/// <summary>
	/// 把服务器记下的引导进度（SchoolInfoVO.guideData：第 1..n 步，0 还没做）存到本机，
	/// 引导从第一个没做的步骤开始（GuideManager.NowIndex），都做完了为 0：不再引导
	/// </summary>
	public static void SetGuildData() {
		SchoolInfoVO info = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
		if (info == null || info.guideData == null) {
			return;
		}
		GuideManager.NowIndex = 0;
		// Walks from the highest step down, so the last assignment is the lowest undone step. For
		// example, {1:1, 2:0, 3:0} gives NowIndex 2, and all done leaves 0. The loop expects keys
		// "1" through Count.
		for (int i = info.guideData.Count; i >= 1; i--) {
			string guideId = i.ToString();
			PlayerPrefs.SetInt(guideId, info.guideData[guideId]);
			if (info.guideData[guideId] == 0) {
				GuideManager.NowIndex = i;
			}
		}
	}

	/// <summary>
	/// Anything other than 1, including an unset key, means the sound is on.
	/// </summary>
	public static bool isYinXiaoShutdown() {
		return PlayerPrefs.GetInt(YIN_XIAO_SHUT_DOWN) == 1;
	}

	public static bool isYinYueShutdown() {
		return PlayerPrefs.GetInt(YIN_YUE_SHUT_DOWN) == 1;
	}

	public static void MarkYinXiaoShutDown(bool shutDown) {
		PlayerPrefs.SetInt(YIN_XIAO_SHUT_DOWN, shutDown ? 1 : 0);
	}

	public static void MarkYinYueShutDown(bool shutDown) {
		PlayerPrefs.SetInt(YIN_YUE_SHUT_DOWN, shutDown ? 1 : 0);
	}

	/// <summary>
	/// 小关卡 guanQiaId 的剧情动画是否已经播过
	/// </summary>
	public static bool isJuqingDonghuaHadShow(int guanQiaId) {
		// The key is the prefix plus the id; for example, guanQiaId 105 uses JuqingDonghua_105.
		return PlayerPrefs.GetInt(JUQING_DONGHUA + guanQiaId) == 1;
	}

	public static void markJuqingDonghuaHadShow(int guanQiaId, bool hadShow) {
		PlayerPrefs.SetInt(JUQING_DONGHUA + guanQiaId, hadShow ? 1 : 0);
	}

	/// <summary>
	/// 大关卡 bigId 开战前的剧情对白（JuQingConfigData）是否已经播过
	/// </summary>
	public static bool isJuqingHadShow(int bigId) {
		// Uses a separate prefix from the animation flags, so a big id and a guanQia id with the
		// same number do not collide.
		return PlayerPrefs.GetInt(JUQING + bigId) == 1;
	}

	public static void markJuqingHadShow(int bigId, bool hadShow) {
		PlayerPrefs.SetInt(JUQING + bigId, hadShow ? 1 : 0);
	}
}
