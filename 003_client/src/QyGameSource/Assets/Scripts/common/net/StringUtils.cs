/*
 * String helpers for arrays: a bracketed decimal listing of bytes, plain concatenation of objects,
 * and UTF-8 decoding from byte or sbyte arrays. The byte[] decoder converts its input to sbyte[]
 * through DefaultCodeKit and then uses the pointer-based string constructor.
 */
using System;
using System.Text;
using game.util;

namespace com.game.util
{
    /// <summary>
    /// 与字符串有关的操作
    /// 
    /// 
    /// </summary>
    public class StringUtils
    {
        /// <summary>
        /// 方法用于将byte[]中的内容以字符串形式打出    
        /// @param bytesCode
        /// @return
        /// </summary>
        public static string ToString(byte[] bytesCode)
        {
            StringBuilder show = new StringBuilder("[");
            for (int i = 0; i < bytesCode.Length; i++)
            {
                // The bytes {1, 2, 255} give "[1, 2, 255]", and an empty array gives "[]".
                show.Append((i == 0 ? "" : ", ")).Append(bytesCode[i]);
            }
            show.Append("]");
            return show.ToString();
        }

        /// <summary>
        /// 方法用于将byte[]中的内容以字符串形式打出    
        /// @param bytesCode
        /// @return
        /// </summary>
        public static string ToString(object[] bytesCode)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < bytesCode.Length; i++)
            {                               
                // Elements are appended with no separator, and a null element adds nothing, so
                // {"a", null, 3} gives "a3".
                sb.Append(bytesCode[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 通过byte []获取字符串
        /// @param bytes
        /// @return
        /// </summary>
        public static string getString(byte[] bytes)
        {
            return getString(DefaultCodeKit.toSbytes(bytes));
        }

        /// <summary>
        /// 通过sbyte[]获取字符串 
        /// @param bytes
        /// @return
        /// </summary>
        public static String getString(sbyte[] bytes)
        {
            unsafe
            {
                // fixed pins the array so the garbage collector cannot move it while bytes.Length
                // sbytes are decoded as UTF-8; the project must allow unsafe code to compile this.
                fixed (sbyte* p = bytes)
                { return new string(p, 0, bytes.Length, Encoding.UTF8);}    
            }            
        }
    }
}
