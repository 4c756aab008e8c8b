/*
 * On success, fills a MuBiaoInfoVO from the reply through its bytesRead method and sends it to the
 * MuBiao_Facade as GET_MUBIAODATA. A fault only logs.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.facade;
using com.game.net;
using game.log;

public class GetMubiaoDATAResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            Log.LogError("onFault");
        }
        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("onSuccess");

            MuBiaoInfoVO _muBiao = new MuBiaoInfoVO();
            _muBiao.bytesRead(data);

            IFacade _mubiaoFacade = Facade.GetInstance("MuBiao_Facade");
            _mubiaoFacade.SendNotification("GET_MUBIAODATA", _muBiao);
        }

    }
