/*
 * Handles the reply to OpenSchoolInfoCommand. On failure it only logs the server's language
 * message; on success it reads four ints into the hero-player proxy's data, stores the data back
 * and sends SCHOOLINFO_FRUSH with "all" on the pop facade.
 */
using com.game.net;
using game.util;
using game.log;
using game.controller.login;
using game.net;
using game.model.proxy;
using game.facade.data;
using game.model.vo.HeroPlayer;
using game.model.proxy.roles;

namespace com.game.net.game.controller.net.school
{
    public class OpenSchoolInfoResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            Log.log("jdoe OpenSchoolInfoResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
            return;
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.log("jdoe OpenSchoolInfoResponse success");

            // The as cast yields null when the proxy data is not a SchoolInfoVO, and the next line
            // then throws NullReferenceException.
            SchoolInfoVO myInfo = DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
            // The four ints are read in a fixed order (nextTiLi, allTiLi, nextYuanQi, allYuanQi),
            // so reordering these lines would assign values to the wrong fields.
            myInfo.nextTiLi = data.readInt();//叠加
            myInfo.allTiLi = data.readInt();//上限
            myInfo.nextYuanQi = data.readInt();//叠加
            myInfo.allYuanQi = data.readInt();//上限

            Log.log(myInfo.nextTiLi + "   " + myInfo.allTiLi + "   " + myInfo.nextYuanQi + "    " + myInfo.allYuanQi);
            // Stores back the same object whose fields were already changed in place above.
            DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data=myInfo;
            PureMVC.Patterns.Facade.GetInstance(global::game.facade.GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH","all");
            return;  
        }
    }
}
