/*
 * Decodes three broadcast sub-messages of the encounter activity: level-up, sign-in and
 * eat-noodle. Each case reads its fixed fields, wraps them with a type tag in a dictionary, hides
 * the loading indicator and posts QIYU_FRUSH on the pop facade; other sub-codes are ignored.
 */
using com.game.net;

using System.Collections.Generic;
using PureMVC.Patterns;

using game.log;
using game.facade;
using game.model.vo.HeroPlayer;
using game.util;




namespace com.game.net.game.model.service.qiyu
{
	public class QiYuServer : IService
	{
		private const int EAT_NOODLE = 2;
		private const int SIGN_IN_BROCAST = 5;
		private const int LEVEL_UP_BROCAST = 6;

		public void processMessage (IByteBuffer data)
		{
			Log.log ("++++++++++++++++++++++shoudao qiyuserver");
			
			int ibyte = data.readByte ();
			
			switch (ibyte)
			{
				case LEVEL_UP_BROCAST:
				{
					Log.log ("++++++++++++++++shodao 666666666666666666666666666666666666666");
				
					
					// The level is a short and the state is a byte. They are posted as an int
					// array with the level at index 0 and the state at index 1.
					int lv = data.readShort();
					int state = data.readByte();
					
					int[] datas = new int[]{lv, state};
					
					//type:标识    vo类名： type:协议值 标识  
					//data:从服务器收到的数据类 
					Dictionary dic = new Dictionary ();
					dic["type"] = QyLevelUpType.Brocast;
					dic["data"] = datas;
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("SHOW_HIDE_LOADING", false);
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("QIYU_FRUSH", dic);
				
					Log.log ("lv:" + lv);
					Log.log ("state:" + state);
					break;
				}
					
				case SIGN_IN_BROCAST:
				{
					SignInPlayerInfo server = new SignInPlayerInfo();
					// Fields arrive as name, then vip byte, then index byte, and must be read in
					// that order.
					server.name = data.readUTF();
					server.vip = data.readByte();
					server.index = data.readByte();
					
					Dictionary dic = new Dictionary ();
					dic["type"] = QySignInType.SignInfoBrocast;
					dic["data"] = server;
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("SHOW_HIDE_LOADING", false);
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("QIYU_FRUSH", dic);

					break;
				}
					
				case EAT_NOODLE:
				{
					Log.log(">>>>>>>>>>>>>>>>>>>>>>>>>>>收到吃鸡的广播信息");
					Dictionary dic = new Dictionary ();
					// Both values are single bytes, player id first and then type, matching the
					// EatNodleData constructor order.
					int playerId = data.readByte ();
					int type = data.readByte ();
					dic["type"] = QyEatNoodleType.Brocast;
					dic["data"] = new EatNodleData (playerId,type);
					
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("SHOW_HIDE_LOADING", false);
					Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("QIYU_FRUSH", dic);
					break;
				}
					
			}
		}
	}
}
