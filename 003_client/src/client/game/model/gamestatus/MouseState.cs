/*
 * Mouse mode codes; GameState.tradeAction forces COMMON, and mouse changes are refused while dead.
 */
namespace game.model.gamestatus
{
    public class MouseState
    {
        public static int COMMON = 1;
        public static int POINTSKILL = 2;
        public static int BEFORETRAED = 3;
        public static int BEFORETEAM = 4;
        public static int BEFOREREQUEST = 5;
    }
}
