/*
 * Passes the reward-claim result to the caller's callback. On success one boolean is read and
 * handed over; with a null callback the buffer is not read. A fault never calls the callback.
 */
using System;
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;
using game.model.vo.guanQia;
using game.facade;

namespace com.game.net.game.controller.guanQia
{
	public class ManxingLingquJiangliResponse : BaseResponse
	{
		private Action<bool> callback;
		public ManxingLingquJiangliResponse (Action<bool> cAction)
		{
			this.callback = cAction;
		}
		public override void onFault(IByteBuffer data)
		{
		}
		
		public override void onSuccess(IByteBuffer data)
		{
			Log.log("领取奖励恢复 EatNoodleResponse success");
			if (null != callback)
			{
				callback(data.readBoolean());
			}
		}
	}
}
