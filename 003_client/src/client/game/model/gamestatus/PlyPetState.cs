namespace game.model.gamestatus
{
    /// <summary>
    /// 宠物状态
    /// </summary>
    public class PlyPetState
    {
        /// <summary>
        /// 不在场
        /// </summary>
        public static int OUTPLEYPET = 1;

        /// <summary>
        /// 在场
        /// </summary>
        public static int INPLYPET = 2;
    }
}
