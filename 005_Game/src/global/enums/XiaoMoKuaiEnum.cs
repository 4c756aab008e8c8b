/// <summary>
/// 招贤（模块 41）的小模块号
/// </summary>
public enum XiaoMoKuaiEnum
{
    xiaoMoKuai1 = 1,//拿取招贤数据
    xiaoMoKuai2 = 2,//拿取刷新时间
    xiaoMoKuai3 = 3,//刷新弟子列表
    xiaoMoKuai4 = 4,//招贤
    xiaoMoKuai5 = 5,//活动榜单
    xiaoMoKuai6 = 6,//服务器推送招贤数据
}
