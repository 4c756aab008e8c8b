/*
 * Action codes kept in GameState.actionState and checked by validateAction; the values are not in
 * list order, and none is 0.
 */
namespace game.model.gamestatus
{
    public class ActionState
    {
        public static int STAND = 1;
        public static int WALK = 2;
        public static int ATTACK = 3;
        public static int DIE = 6;
        public static int INTONATE = 4;
        public static int ZHIYIN = 5;
        public static int CAIJI = 7;
        public static int DAZUO = 8;
        public static int TIAOYUE = 9;

    }
}
