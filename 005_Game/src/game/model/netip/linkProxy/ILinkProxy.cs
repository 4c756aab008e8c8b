namespace game.model.netip.linkProxy
{
	/// <summary>
	/// 各平台的链接方式（LinkProxyManager 按平台取得）。
	/// </summary>
	public interface ILinkProxy
	{
	}
}
