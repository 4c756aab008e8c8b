namespace com.game.util 
{

    /// <summary>
    /// 应用工具类
    /// </summary>
    public class AppKit 
    {
        /// <summary>
        /// 是否是unity环境
        /// </summary>
        public static bool unity = true;        
        /// <summary>
        /// surpport console
        /// </summary> 
        public static bool DEBUG_NOTIFICATION = true;

        /// <summary>
        /// 是否是unity环境
        /// @return
        /// </summary>
        public static bool isUnity()
        {
            // Returns the static flag. It is true by default and can be changed by assignment at
            // runtime.
            return unity;
        }
    }
}
