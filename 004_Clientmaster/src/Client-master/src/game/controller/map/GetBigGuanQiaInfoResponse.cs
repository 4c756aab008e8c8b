/*
 * Merges one big-stage record from the server into the hero's cached bigLvList and sends it as
 * GET_GUAN_QIA_DATA_BACK on the net facade. A fault sends the same notification with no body, so
 * listeners must accept a null body.
 */
using com.game.net;
using game.util;
using game.log;
using game.model.response;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade;
using game.facade.data;
using game.facade.app;
using game.model.vo.guanQia;
using PureMVC.Patterns;

public class GetBigGuanQiaInfoResponse : BaseResponse
{
	public GetBigGuanQiaInfoResponse()
	{
	}

	public override void onFault(IByteBuffer data)
	{
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.GET_GUAN_QIA_DATA_BACK);
	}

	public override void onSuccess(IByteBuffer data)
	{
		bool success = data.readBoolean();
		// When the flag is false nothing more is read and no notification is sent, unlike the
		// fault path.
		if (success)
		{
			BigLevelInfoVO bigInfo = new BigLevelInfoVO();
			bigInfo.bytesRead_special(data);
			SchoolInfoVO school = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			int position = -1;
			//首先查找school数据中是否有相应的对象
			for (int i=0;i<school.bigLvList.Count;i++){
				if (school.bigLvList[i].id == bigInfo.id)
				{
					position = i;
					break;
				}
			}
			//如果存在，那么就直接替换掉
			if (position != -1){
				school.bigLvList[position] = bigInfo;
			}
			//如果不存在那么直接加入一条
			else
			{
				school.bigLvList.Add(bigInfo);
			}
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.GET_GUAN_QIA_DATA_BACK, bigInfo);
			
		}
	}
}
