/*
 * On success, replaces tiLi in the hero player's SchoolInfoVO with the int the server returns. It
 * then stores the object back in its proxy and notifies EAT_NOODEL_BACK on the pop facade. Faults
 * are ignored, so no listener hears of them.
 */
using com.game.net;
using game.util;
using game.log;
using game.model.response;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade;
using game.facade.data;
using PureMVC.Patterns;

public class EatNoodleResponse : BaseResponse
{
	public EatNoodleResponse()
	{
	}

	public override void onFault(IByteBuffer data)
	{
	}

	public override void onSuccess(IByteBuffer data)
	{
		SchoolInfoVO info = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		info.tiLi = data.readInt();
		DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data = info;
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("EAT_NOODEL_BACK");
	}
}
