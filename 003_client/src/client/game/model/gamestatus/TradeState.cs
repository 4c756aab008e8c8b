/*
 * Trade codes; while BAITAN or TRADE is set, validateAction blocks most action changes.
 */
namespace game.model.gamestatus
{
    public class TradeState
    {
        public static int COMMON = 1;
        public static int BAITAN = 2;
        public static int TRADE = 3;
    }
}
