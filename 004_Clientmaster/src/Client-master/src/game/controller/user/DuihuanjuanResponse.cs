/*
 * Receives the reply to DuihuanjuanCommand and does nothing on either success or fault.
 */
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;

public class DuihuanjuanResponse : BaseResponse
{
	public override void onFault(IByteBuffer data)
	{
	}
	
	public override void onSuccess(IByteBuffer data)
	{
	}
}
