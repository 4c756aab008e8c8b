/*
 * Fight codes; GameState.canChangeToState accepts any fight state change.
 */
namespace game.model.gamestatus
{
    public class FightState
    {
        public static int PEACE = 1;
        public static int FIGHT = 2;
        public static int ADDFIGHT = 3;

    }
}
