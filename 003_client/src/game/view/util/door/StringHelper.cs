/*
 * String helpers with ActionScript-style names that wrap .NET string operations: literal substring
 * replacement, stripping a repeated character from either end, and taking the first character.
 * trim runs trimFront and then trimBack, and each of those strips one character per recursive
 * call. .NET strings are immutable, so every method returns a new string or the same one and never
 * alters its argument.
 */
using System;

namespace game.view.util.door
{
    /// <summary>
    /// 模拟ActionScript的String类
    /// </summary>
    public class StringHelper
    {

        public StringHelper()
        {
            
        }

        public static String replace(String str, String oldSubStr, String newSubStr)
        {

            // String.Replace replaces every occurrence, and it throws on a null str or an empty
            // oldSubStr.
            return str.Replace(oldSubStr, newSubStr);
            
        }

        /// <summary>
        /// 去掉字符str中的字符ch，不包括str内部的ch字符, StringHelper.as
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static String trim(String str, char ch)
        {
            // The front is stripped before the back: trim("--ab-c--", '-') gives "ab-c--" after
            // trimFront and then "ab-c", and the inner '-' stays.
            return trimBack(trimFront(str, ch), ch);
        }

        /// <summary>
        /// 去掉字符str前面的字符ch，不包括str内部和后部的ch字符，StringHelper.as
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static String trimFront(String str, char ch)
        {
            // One recursive call per leading ch, so "xxa" takes three calls and returns "a". A
            // string made only of ch ends as "", and null throws on the Length access.
            if (str.Length > 0 && str[0] == ch)
            {
                str = trimFront(str.Substring(1), ch);
            }

            return str;
        }

        /// <summary>
        /// 去掉字符str后面的字符ch，不包括str内部和前面的ch字符，StringHelper.as
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static String trimBack(String str, char ch)
        {

            // Mirrors trimFront from the end: "axx" takes three calls and returns "a".
            if (str.Length > 0 && str[str.Length - 1] == ch)
            {
                str = trimBack(str.Substring(0, str.Length - 1), ch);
            }

            return str;
        }

        public static String replaceReg(String input, String replace,
                                 String replaceWith)
        {

            // Despite its name, this is a plain literal replacement with no pattern syntax. Any
            // null argument returns input unchanged instead of throwing, but an empty replace
            // still throws from String.Replace.
            if(input == null || replace == null || replaceWith == null)
                return input;

            return input.Replace(replace, replaceWith);
            
        }

        /// <summary>
        /// 返回字符串的第一个字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static String stringToCharacter(String str)
        {
            // Strings of length 0 or 1 are returned as the same object, and "abc" gives "a"; null
            // throws on the Length access.
            if (str.Length <= 1)
            {
                return str;
            }

            return str.Substring(0, 1);
        }
    }
}
