/*
 * Reads PlatformID and the channel type from Resources/platform at Awake; the static helpers then
 * call the YiJie SDK only when the type is YIJIE.
 */
using System;
using UnityEngine;

/// <summary>
/// 渠道选择：平台号与渠道类型取自设置文件 Resources/platform.txt（每行 键=值）。
/// 默认不是易接渠道，SDK 的登录、支付路径都不走。
/// </summary>
public class PlatformSelector : MonoBehaviour
{
	public enum platformTypes { NONE, QIHOO360, YIJIE }

	public static PlatformSelector Instance;
	public int PlatformID;
	public platformTypes type;

	void Awake()
	{
		Instance = this;
		// Defaults to 1 when the key is missing; a value that is not a number throws.
		PlatformID = Convert.ToInt32(Setting("PlatformID", "1"));
		// Enum.Parse is case-sensitive and throws on a name that is not a member.
		type = (platformTypes)Enum.Parse(typeof(platformTypes), Setting("PlatformType", "NONE"));
	}

	// 设置文件里的值，没有时用 def
	internal static string Setting(string key, string def)
	{
		// Loads and scans the file again on every call; if the file is missing, every key gets its
		// default.
		TextAsset t = Resources.Load("platform") as TextAsset;
		if (t == null) return def;
		foreach (string line in t.text.Split('\n'))
		{
			string[] kv = line.Trim().Split('=');
			// Only lines with exactly one equals sign count, and the first line whose key matches
			// wins.
			if (kv.Length == 2 && kv[0].Trim() == key) return kv[1].Trim();
		}
		return def;
	}

	// 易接渠道有用户中心
	public static bool HasPlayerCenter()
	{
		// Instance must have run Awake first.
		return Instance.type == platformTypes.YIJIE;
	}

	public static void PlayerCenterSDK()
	{
		if (HasPlayerCenter())
			SFOnlineHelper.enterPlatform(YiJieSDKHelper.Instance.gameObject);
	}

	public static void LogOutSDK()
	{
		if (Instance.type != platformTypes.YIJIE) return;
		SFOnlineHelper.logout(YiJieSDKHelper.Instance.gameObject, "LogoutResult");
		YiJieSDKHelper.bLogined = false;
	}
}
