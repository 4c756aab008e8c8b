/*
 * Handles sub-code 1 only: the payload decodes itself into a QyProtectInfo, which is posted as
 * QIYU_FRUSH with QyProtectType.Refresh once the loading indicator is hidden. Any other sub-code
 * is read and dropped.
 */
using com.game.net;

using System.Collections.Generic;
using PureMVC.Patterns;

using game.log;


using com.game.common.game.model.vo.qiyu;
using game.util;
using game.facade;
using game.facade.app;

namespace com.game.net.game.model.service.qiyu
{
	public class QiYuProtectServer : IService
	{
		private const int REFRESH = 1;

		public void processMessage (IByteBuffer data)
		{	
			int ibyte = data.readByte ();
			
			switch (ibyte)
			{
				case REFRESH:
				{
					QyProtectInfo Vo = new QyProtectInfo ();
					Vo.bytesRead (data);
					Dictionary dic = new Dictionary ();
					dic["data"] = Vo;
					dic["type"] = QyProtectType.Refresh;
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("SHOW_HIDE_LOADING", false);
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("QIYU_FRUSH", dic);
				
					break;
				}
			}
		}
	}
}
