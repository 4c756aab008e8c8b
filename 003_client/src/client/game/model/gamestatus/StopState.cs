/*
 * Move/stop codes that GameState.setStopState stores without any check.
 */
namespace game.model.gamestatus
{
    public class StopState
    {
        public static int MOVE = 1;
        public static int STOP = 2;
    }
}
