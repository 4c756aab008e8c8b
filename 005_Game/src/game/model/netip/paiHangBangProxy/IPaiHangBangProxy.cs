namespace game.model.netip.paiHangBangProxy
{
	/// <summary>
	/// 各平台的排行榜活动设置。
	/// </summary>
	public interface IPaiHangBangProxy
	{
		bool isHuoDongOver();
	}
}
