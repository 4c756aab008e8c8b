/*
 * Decodes a successful reply into an xiaohuobanVO and posts it as GET_XIAOHUOBANDATA on the
 * ZHENFA_FACADE facade. On a fault it reads a language message from the reply and shows it in a
 * system window.
 */
using com.game.net;
using game.log;
using game.util;

/// <summary>
/// 获取好感度数据 查询命令
/// </summary>
public class GetXiaohuobanDataRespone : BaseResponse
{
    public GetXiaohuobanDataRespone()
    {

    }

    public override void onFault(IByteBuffer data)
    {
        Log.LogError("onFault");
        LanguageData ld = game.util.LanguageKit.getLanguageReponse(data);
        NoticeManager.sendSysWindow(ld);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.LogError("onSuccess");
        xiaohuobanVO v = new xiaohuobanVO();
        v.bytesRead(data);
        PureMVC.Patterns.Facade.GetInstance("ZHENFA_FACADE").SendNotification("GET_XIAOHUOBANDATA", v);
    }
}
