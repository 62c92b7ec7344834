using System;
using System.Drawing;
using System.IO;

namespace BelvoTia.IHelper
{
    /// <summary>
    /// 获取系统给出的文件、文件夹图标
    /// </summary>
    public static class GetSystemIcon
    {
        /// <summary>
        /// 文件或文件夹的图标；系统给不出时用系统的应用程序图标，不返回 null
        /// </summary>
        /// <param name="path">文件或文件夹路径</param>
        /// <param name="isLarge">是否大图标</param>
        /// <returns></returns>
        public static Icon GetIcon(string path, bool isLarge)
        {
            Icon icon = Directory.Exists(path) ? FolderIcon() : FileIcon(path);
            return Sized(icon ?? SystemIcons.Application, isLarge);
        }

        /// <summary>
        /// 按类型取图标：存在的文件取其关联图标，其余（文件夹名等）取系统的文件夹图标；取不到时为 null
        /// </summary>
        /// <param name="fileTypeOrName">文件路径或文件夹名</param>
        /// <param name="isLarge">是否大图标</param>
        /// <returns></returns>
        public static Icon GetIconByFileType(string fileTypeOrName, bool isLarge)
        {
            Icon icon = File.Exists(fileTypeOrName) ? FileIcon(fileTypeOrName) : FolderIcon();
            return icon == null ? null : Sized(icon, isLarge);
        }

        /// <summary>
        /// 文件关联的图标（小图标）；取不到时为 null
        /// </summary>
        /// <param name="fullPath">文件路径</param>
        /// <returns></returns>
        public static Icon GetIconByFileName(string fullPath)
        {
            Icon icon = FileIcon(fullPath);
            return icon == null ? null : Sized(icon, false);
        }

        private static Icon FileIcon(string path)
        {
            try
            {
                return File.Exists(path) ? Icon.ExtractAssociatedIcon(path) : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// .NET has no API for the shell's folder icon. On Windows the icon of the shell itself
        /// (explorer.exe in the Windows folder) is the folder picture; where there is no such
        /// file, as under Mono on Linux, there is no folder icon.
        /// </summary>
        private static Icon FolderIcon()
        {
            string windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            return string.IsNullOrEmpty(windows) ? null : FileIcon(Path.Combine(windows, "explorer.exe"));
        }

        private static Icon Sized(Icon icon, bool isLarge)
        {
            return isLarge ? icon : new Icon(icon, 16, 16);
        }
    }
}
