/*
 * Decodes one server message for this feature: a leading byte selects the sub-message. Only
 * sub-codes 1 and 4 are decoded, and each is forwarded as an ENYUAN_FRUSH notification on the pop
 * facade, carrying a dictionary with the payload under "data" and an EnYuanType under "type".
 * Whatever the sub-code, the loading indicator is hidden at the end.
 */
using com.game.net;

using System.Collections.Generic;
using PureMVC.Patterns;

using game.log;
using game.util;
using game.facade;

using Log = game.log.Log;

public class EnYuanServer : IService
{
	private const int GetSystemInfo = 1;
	private const int GetPerson = 2;
	private const int GetZhanBao = 3;
	private const int GetAward = 4;
	private const int SingleSystem = 5;
	private const int SingleZhanBao = 6;
	private const int AddPerson = 7;
	private const int DeletePerson = 8;
	
	public void processMessage(IByteBuffer data)
	{
		Log.LogError("en  yuan!!!!!!!");

		int ibyte = data.readByte();

		Log.LogError("en  yuan!!!!!!!" + ibyte);

		switch (ibyte)
		{
			case GetSystemInfo :
			{
				List<EnYuanSystemInfo> list = new List<EnYuanSystemInfo>();

				// The entry count is a single byte, and each entry then reads its own fields from
				// the same buffer, so entries must be decoded strictly in order.
				int length = data.readByte();
				for (int i = 0; i < length; i ++)
				{
					EnYuanSystemInfo info = new EnYuanSystemInfo();
					info.bytesRead(data);
						
					list.Add (info);
				}

				Dictionary dic = new Dictionary();
				dic["data"] = list;
				dic["type"] = EnYuanType.GetSystemInfo;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification ("ENYUAN_FRUSH", dic);

				break;
			}
			case GetAward :
			{
				Dictionary dic = new Dictionary();
				dic["data"] = data.readBoolean ();
				dic["type"] = EnYuanType.GetAward;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification ("ENYUAN_FRUSH", dic);
				break;
			}
		}

		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}
}
