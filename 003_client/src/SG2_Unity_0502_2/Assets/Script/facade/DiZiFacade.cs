/*
 * Notification names for disciple results, three success events and one shared failure event, each
 * equal to its constant's name.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade
{
    public class DiZiFacade
    {
        public const string TuPo_Success = "TuPo_Success";
        public const string ChuanGong_Success = "ChuanGong_Success";
        public const string HunPoZhaoMu_Success = "HunPoZhaoMu_Success";
        public const string Return_Failure = "Return_Failure";
    }
}
