/*
 * Holds ZhaoXian mode values as plain ints so they can be used as case labels and compared with
 * ints. The XiaoMoKuai constants mirror XiaoMoKuaiEnum and the two modes mirror TabStateEnum.
 * CurrentXiaoMoKuai is mutable static state shared by every caller and starts at xiaoMoKuai1.
 */
using PureMVC.Patterns;

public class ZhaoXianFacade
{
    public static int CurrentXiaoMoKuai = (int)XiaoMoKuaiEnum.xiaoMoKuai1;
    public const int XiaoMoKuai1 = (int)XiaoMoKuaiEnum.xiaoMoKuai1;
    public const int XiaoMoKuai2 = (int)XiaoMoKuaiEnum.xiaoMoKuai2;
    public const int XiaoMoKuai3 = (int)XiaoMoKuaiEnum.xiaoMoKuai3;
    public const int XiaoMoKuai4 = (int)XiaoMoKuaiEnum.xiaoMoKuai4;
    public const int XiaoMoKuai5 = (int)XiaoMoKuaiEnum.xiaoMoKuai5;
    public const int XiaoMoKuai6 = (int)XiaoMoKuaiEnum.xiaoMoKuai6;

    public const int ZhaoXianBangDanMode = ((int)TabStateEnum.ZhaoXianBangDanState);
    public const int HuoDangBangDanMode = ((int)TabStateEnum.HuoDangBangDanState);

    public const string ZhaoXianClent = "ZhaoXianClent";

}
