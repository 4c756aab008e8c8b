/// <summary>
/// 招贤界面的页签（ZhaoXianControl.currentMode）
/// </summary>
public enum TabStateEnum
{
    ZhaoXianBangDanState = 1,//招贤榜单
    HuoDangBangDanState = 2,//活动榜单
}
