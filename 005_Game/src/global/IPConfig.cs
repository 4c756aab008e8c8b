/*
 * Loads the IPConfig text asset on the first getSelf call and fills loginIp, loginPort and
 * loadConfigPath from its name=value lines. Later calls return the same instance.
 */
using UnityEngine;

/// <summary>
/// 登录服务器（网页登录、服务器列表）的地址，读自 Resources/IPConfig 的 “名=值” 各行。
/// </summary>
public class IPConfig
{
	private static IPConfig instance;

	public string loginIp = "127.0.0.1";
	public int loginPort;
	public string loadConfigPath = "";

	public static IPConfig getSelf() {
		if (instance == null) {
			instance = new IPConfig();
			TextAsset text = Resources.Load("IPConfig") as TextAsset;
			foreach (string line in text.text.Split('\n')) {
				string[] kv = line.Trim().Split('=');
				// Lines without exactly one '=' are skipped; for example "a=b=c" splits into three
				// parts. Names not matched by the switch are ignored.
				if (kv.Length != 2) {
					continue;
				}
				switch (kv[0].Trim()) {
					case "loginIp": instance.loginIp = kv[1].Trim(); break;
					case "loginPort": instance.loginPort = int.Parse(kv[1]); break;
					case "loadConfigPath": instance.loadConfigPath = kv[1].Trim(); break;
				}
			}
		}
		return instance;
	}
}
