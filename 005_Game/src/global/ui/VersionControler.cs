/*
 * Publishes itself as VersionControler.Instance and reads the version string and resource level
 * once in Awake.
 */
using System;
using UnityEngine;

/// <summary>
/// 版本号：程序版本和资源更新级别（设置 Version、ResourceLevel），显示为 v.版本.级别。
/// </summary>
public class VersionControler : MonoBehaviour
{
	public static VersionControler Instance;
	public string VersionString;
	public int currentLevel;

	void Awake()
	{
		Instance = this;
		VersionString = PlatformSelector.Setting("Version", "1.0");
		// A non-numeric ResourceLevel makes Convert.ToInt32 throw a FormatException.
		currentLevel = Convert.ToInt32(PlatformSelector.Setting("ResourceLevel", "0"));
	}
}
