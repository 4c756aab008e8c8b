/*
 * Notification names for the shop, gift pack, JuXianZhuang draw and YuanShen panels, with their
 * init and update signals. Each value equals its constant's name, so observers and senders must
 * share the constant.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade.Store
{
    public class StoreFacade
    {
        //打开聚贤庄面板
        public const string JUXIANZHUANG_INIT = "JUXIANZHUANG_INIT";
        //聚贤庄 抽卡 动画
        public const string JUXIANZHUANG_UPDATA = "JUXIANZHUANG_UPDATA";
        //打开商城面板
        public const string STORE_INIT = "STORE_INIT";
        public const string LIBAO_INIT = "LIBAO_INIT";
        public const string YUANSHEN_INIT = "YUANSHEN_INIT";
        public const string STORE_UPDATA = "STORE_UPDATA";
        //刷新礼包
        public const string LIBAO_UPDATA = "LIBAO_UPDATA";
        public const string UPDATA_YANBAO = "UPDATA_YANBAO";
        public const string YUANSHEN_UPDATA = "YUANSHEN_UPDATA";
    }
}
