using UnityEngine;

/// <summary>
/// 资源包管理；加载完成的包以 AssetBundlePackage 交给回调。
/// </summary>
public class AssetBundleManager
{
	public class AssetBundlePackage
	{
		public AssetBundle ab;
	}
}
