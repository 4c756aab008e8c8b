/*
 * Team codes; GameState.teamState's default value of 0 already equals NOTTEAM.
 */
namespace game.model.gamestatus
{
    public class TeamState
    {
        public static int NOTTEAM = 0; //没有队伍
        public static int TEAM = 1;    //队伍状态
    }
}
