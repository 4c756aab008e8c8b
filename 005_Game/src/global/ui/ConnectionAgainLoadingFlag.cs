/// <summary>
/// 是否该显示断线重连的转圈（网络层与加载界面设置，ConnectAgainTexiaoControler 显示）。
/// </summary>
public class ConnectionAgainLoadingFlag
{
	public static bool shouldShowLoad;
}
