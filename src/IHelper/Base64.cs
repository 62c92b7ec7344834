using System;
using System.Text;

namespace BelvoTia.IHelper
{
    /// <summary>
    /// Base64 帮助类
    /// </summary>
    public static class Base64
    {
        /// <summary>
        /// Base64 解码（UTF-8）
        /// </summary>
        /// <param name="s">Base64 字符串</param>
        /// <returns></returns>
        public static string DecodeBase64(string s)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(s));
        }
    }
}
