namespace com.game.net
{
	/// <summary>
	/// 阻塞请求（sendBlock）的回应：状态 200 调 onSuccess（读位置在状态之后），否则调 onFault（读位置在状态上）。
	/// </summary>
	public interface IResponse
	{
		void onSuccess(IByteBuffer data);
		void onFault(IByteBuffer data);
	}
}
