/*
 * A successful rename sends CHANGE_NAME on facade "13" without reading the buffer; a fault shows
 * the server's message in a system window.
 */
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;

public class ChangeNameResponse : BaseResponse
{
	
	public override void onFault(IByteBuffer data)
	{
		LanguageData languageData = LanguageKit.getLanguageReponse(data);
		NoticeManager.sendSysWindow(languageData);
	}
	
	public override void onSuccess(IByteBuffer data)
	{
		Facade.GetInstance("13").SendNotification("CHANGE_NAME");
	}

}
