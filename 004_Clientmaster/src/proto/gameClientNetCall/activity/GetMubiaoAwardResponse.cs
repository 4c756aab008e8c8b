/*
 * On success, reads an int key and then a boolean, and forwards the key as GET_MUBIAOAWARD to the
 * MuBiao_Facade only when the boolean is true. A fault only logs.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.facade;
using com.game.net;
using game.log;


public class GetMubiaoAwardResponse : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            Log.LogError("onFault");
        }
        public override void onSuccess(IByteBuffer data)
        {
            Log.LogError("onSuccess");
            int key = data.readInt();
            bool success = data.readBoolean();
            if (success)
            {
                IFacade _mubiaoFacade = Facade.GetInstance("MuBiao_Facade");
                _mubiaoFacade.SendNotification("GET_MUBIAOAWARD", key);
            }
        }

    }
