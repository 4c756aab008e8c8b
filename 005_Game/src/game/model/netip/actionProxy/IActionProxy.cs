namespace game.model.netip.actionProxy
{
	/// <summary>
	/// 各平台的活动设置。
	/// </summary>
	public interface IActionProxy
	{
		bool isVipAction();
	}
}
