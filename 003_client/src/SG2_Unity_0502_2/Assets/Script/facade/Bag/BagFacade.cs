/*
 * Notification names for bag actions: using goods, the success and failure replies, buy-and-use
 * success, getting goods and renaming. Each value equals its constant's name.
 */
using PureMVC.Patterns;

namespace com.game.common.game.facade.Bag
{
    public class BagFacade
    {
        public const string BAG_USE_GOODS = "BAG_USE_GOODS";

        public const string BAG_USE_SUCCEED = "BAG_USE_SUCCEED";

        public const string BAG_BUY_AND_USER_SUCCEED = "BAG_BUY_AND_USER_SUCCEED";

        public const string BAG_USE_LOSE = "BAG_USE_LOSE";

        public const string BAG_GET_GOODS = "BAG_GET_GOODS";
        public const string CHANGE_NAME = "CHANGE_NAME";
    }
}
