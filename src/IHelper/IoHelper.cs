using System.IO;

namespace BelvoTia.IHelper
{
    /// <summary>
    /// 文件帮助类
    /// </summary>
    public static class IoHelper
    {
        /// <summary>
        /// 文件大小文字，如“1.50 KB”；文件不存在时为空
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static string CountSize(string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            double size = new FileInfo(path).Length;
            if (size > 1024 * 1024 * 1024)
            {
                return (size / 1024 / 1024 / 1024).ToString("F") + " GB";
            }
            if (size > 1024 * 1024)
            {
                return (size / 1024 / 1024).ToString("F") + " MB";
            }
            if (size > 1024)
            {
                return (size / 1024).ToString("F") + " KB";
            }
            return size + " B";
        }
    }
}
