/*
 * On fault, shows the server's message and hides the loading indicator; on success,
 * KaifulibaoInfoVO.bytesRead parses the whole reply and the filled object is posted to the gift
 * facade.
 */
using com.game.net;
using game.facade;
using game.util;

// 应答：KaifulibaoInfoVO（byte n×(int 日期,byte 状态,byte k×(int 物品id,int 数量))）→ Kaifulibao_Facade:GET_KAIFULIBAODATA
public class GetKaifulibaoDataResponse : BaseResponse
{
	public override void onFault(IByteBuffer data)
	{
		NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
		PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(Command.SHOW_HIDE_LOADING, false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		KaifulibaoInfoVO vo = new KaifulibaoInfoVO();
		vo.bytesRead(data);
		PureMVC.Patterns.Facade.GetInstance("Kaifulibao_Facade").SendNotification("GET_KAIFULIBAODATA", vo);
	}
}
