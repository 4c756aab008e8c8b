/*
 * Handles scene messages by their first byte. Sub-type 3 carries an optional level record: it
 * replaces the entry with the same id in the shared bigLvList, or is appended if no entry matches,
 * and then "2" is sent on POP_FACADE. SystemInfo (4) turns the rest of the buffer into a language
 * response and shows it as a system window.
 */
using game.facade;
using game.facade.data;
using game.model.gamestatus;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Patterns;

/// <summary>
 /// desc:主村场景
 /// </summary>
 



namespace com.game.net.game.model.service.scene
{
	public class SceneServer : IService
	{
		public void processMessage(IByteBuffer data)
		{
			int id = data.readByte();
			switch (id)
			{
				case 3:
				
				      // When the flag is false, nothing more is read and no notification is sent.
				      bool hasInfo = data.readBoolean();
				      if (hasInfo)
				      {
				          BigLevelInfoVO levelInfo = new BigLevelInfoVO();
				          levelInfo.bytesRead(data);
				          SchoolInfoVO schoolInfo = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
				          int index = -1;
				          // A linear search for the first entry with the same id. For example,
				          // with ids [1,2,3], an incoming 2 replaces index 1, while an incoming 4
				          // is appended.
				          for (int i = 0; i < schoolInfo.bigLvList.Count; i++)
				          {
				              if (schoolInfo.bigLvList[i].id == levelInfo.id)
				              {
				                  index = i;
				                  break;
				              }
				          }
				          if (index != -1)
				          {
				              schoolInfo.bigLvList[index] = levelInfo;
				          }
				          else
				          {
				              schoolInfo.bigLvList.Add(levelInfo);
				          }
				          Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("2");
				      }
				
				      break;
				// SystemInfo is a const, which is why it can be used as a case label even though
				// it is declared below.
				case SystemInfo:
				
				      LanguageData reponse = LanguageKit.getLanguageReponse(data);
				  
				      NoticeManager.sendSysWindow(reponse);
				
				      break;
			}
		}
		
		public const int SystemInfo = 4;	//提示信息
	}
}
