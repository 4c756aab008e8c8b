/*
 * Reads a sub-code byte: sub-code 0 calls dinghao on the PingDCResponse instance, and every other
 * sub-code is only logged.
 */
using com.game.net;

using PureMVC.Patterns;

using game.log;


using game.util;
using game.facade;
using com.game.util;

public class RawMsgServer : IService
{
	private const int DINGHAO_MSG = 0;
	
	public void processMessage (IByteBuffer data)
	{
		int ibyte = data.readByte ();
		
		Log.log("RawMsgServer------------>>" + ibyte);
		
		switch(ibyte)
		{
		case DINGHAO_MSG:
			PingDCResponse.getSelf().dinghao();
			break;
		}
	}
}
