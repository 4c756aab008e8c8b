/*
 * Notification names for the equipment panels (init, equip, strengthen, sell, recast), each value
 * equal to its constant's name.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade.equip
{
    public class EquipFacade
    {
        public const string EQUIP_INIT = "EQUIP_INIT";
        public const string EQUIP_ZHUANGBEI = "EQUIP_ZHUANGBEI";
        public const string EQUIP_LEVEL = "EQUIP_LEVEL";   //强化界面 
        public const string EQUIP_SELL = "EQUIP_SELL";
        public const string EQUIP_CHONGZHU = "EQUIP_CHONGZHU";   //重铸界面
    }
}
