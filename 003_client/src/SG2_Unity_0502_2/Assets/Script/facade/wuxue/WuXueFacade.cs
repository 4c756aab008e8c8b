/*
 * WUXUE_INIT's value is "EQUIP_INIT", the same string as EquipFacade.EQUIP_INIT.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade.wuxue
{
    public class WuXueFacade
    {
        public const string WUXUE_INIT = "EQUIP_INIT";
        public const string WUXUE_ZHUANGBEI = "WUXUE_ZHUANGBEI";
        public const string WUXUE_LEVEL = "WUXUE_LEVEL";   //强化界面
    }
}
