namespace game.model.gamestatus
{
    /// <summary>
    /// 用户死亡状态
    /// </summary>
    public class SelfFightState
    {
        /// <summary>
        /// 用户 死亡状态
        /// </summary>
        public static int NOSELFFIGHT = 0;

        /// <summary>
        /// 用户死亡
        /// </summary>
        public static int SELFFIGHT = 1;

        /// <summary>
        /// Third value; GameState stores it but applies no rule to it.
        /// </summary>
        public static int RENWUFIGHT = 2;
    }
}
