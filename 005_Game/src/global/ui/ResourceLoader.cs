/*
 * Publishes itself as ResourceLoader.instance in Awake and reads the ShutDownCharge platform
 * setting once.
 */
using UnityEngine;

/// <summary>
/// 资源加载器；ShutDownCharge 为真时隐藏充值入口（设置 ShutDownCharge=true，默认假）。
/// </summary>
public class ResourceLoader : MonoBehaviour
{
	public static ResourceLoader instance;
	public bool ShutDownCharge;

	void Awake()
	{
		instance = this;
		// Only the exact lowercase string "true" turns it on, so "True" or "1" leave it false.
		ShutDownCharge = PlatformSelector.Setting("ShutDownCharge", "false") == "true";
	}
}
