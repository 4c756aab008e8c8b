/*
 * Handles sub-code 4 only: the payload decodes itself into a QyDasheInfo, the loading indicator is
 * hidden, and QIYU_FRUSH is posted with the info under "data" and QyDasheType.Refresh under
 * "type".
 */
using game.log;
using com.game.net;
using System.Collections.Generic;
using PureMVC.Patterns;

using game.util;
using game.facade;

public class qiyuDasheServer : IService
{
	private const int REFRESH = 4;
	
	public void  processMessage(IByteBuffer data)
	{
		int ibyte = data.readByte();
		switch(ibyte)
		{
			// 刷新
			case REFRESH:
			{

				Log.LogError("shoudao  hui fu !!!!!!!!!!!!!!!!!!!!");
				QyDasheInfo Vo=new QyDasheInfo();
				Vo.bytesRead(data);
				Dictionary dic=new Dictionary();
				dic["data"]=Vo;
				dic["type"]=QyDasheType.Refresh;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",dic);
				break;

			}
		}
	}
}
