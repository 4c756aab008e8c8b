/*
 * Single notification name for opening QiYu.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade.qiYu
{
    public class QiYuFacade  
    {
        public const string OPEN_QIYU = "OPEN_QIYU";
    }
}
