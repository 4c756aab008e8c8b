/*
 * Parses the recruit panel data into one SC_RecruitVO through its bytesRead and sends it as
 * JUXIANZHUANG_INIT on STORE_FACADE. Faults only show the server's language message.
 */
using com.game.net;
using game.util;
using game.log;
using PureMVC.Patterns;
using game.model.vo.goods;

namespace com.game.net.game.controller.goods
{
	public class SCGetHeroResponse : BaseResponse
	{
		public SCGetHeroResponse()
		{
		}

		public override void onFault(IByteBuffer data)
		{
			LanguageData languageData = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(languageData);
		}

		public override void onSuccess(IByteBuffer data)
		{

			SC_RecruitVO vo = new SC_RecruitVO();
			vo.bytesRead(data);

			Facade.GetInstance("STORE_FACADE").SendNotification("JUXIANZHUANG_INIT", vo);
		}
	}
}
