/*
 * Notification names for the VIP, top-up, monthly-card and top-up panel events. Each value equals
 * its constant's name exactly, spelling included, so match by constant rather than retyping.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade.vip
{
    public class VipFacade
    {
        public const string OPEN_VIP = "OPEN_VIP";
        public const string OPEN_CHONGZHI = "OPEN_CHONGZHI";
        public const string UPDATA_VIP = "UPDATA_VIP";

        public const string OPNE_CHONGZHI_INIT = "OPNE_CHONGZHI_INIT";
        public const string CALL_THREE_CHONGZHI_PANEL = "CALL_THREE_CHONGZHI_PANEL";
        public const string YUEKA = "YUEKA";
    }
}
