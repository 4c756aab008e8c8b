using PureMVC.Interfaces;
using game.model.vo.guanQia;

/// <summary>
/// 大关卡数据回来（NET ApplicationCMD.GET_GUAN_QIA_DATA_BACK，GuanQiaManager 注册）：
/// GetBigGuanQiaInfoResponse 成功时带 BigLevelInfoVO，交给 GuanQiaManager 打开小关卡界面；失败时不带数据，只关掉 loading。
/// </summary>
public class GetGuanQiaBackCommand : game.controller.GameBaseCommand
{
	public override void Execute(INotification notification)
	{
		Loading.Instance.isLoading(false);
		BigLevelInfoVO vo = notification.Body as BigLevelInfoVO;
		if (vo != null)
			GuanQiaManager.getSelf().showGuaQiaUI(vo);
	}
}
