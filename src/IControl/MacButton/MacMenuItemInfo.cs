using System;
using System.Collections.Generic;

namespace BelvoTia.IControl.MacButton
{
    /// <summary>
    /// 启动的程序信息
    /// </summary>
    [Serializable]
    public class MacMenuItemInfo
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id = "";

        /// <summary>
        /// Unlike the other string members this has no initial value, so it is null on a new
        /// instance.
        /// </summary>
        public string ExePath
        {
            get;
            set;
        }

        /// <summary>
        /// 排序号从小到大
        /// </summary>
        public string Index = "";

        /// <summary>
        /// 显示名字
        /// </summary>
        public string ShowName = "";

        /// <summary>
        /// 按钮类型
        /// </summary>
        public MacMenuItemType MenuItemType = MacMenuItemType.Shortcut;

        /// <summary>
        /// 本地icon
        /// </summary>
        public string IconPath = "";

        /// <summary>
        /// 网络icon
        /// </summary>
        public string WebIconPath = "";

        /// <summary>
        /// 默认下载的icon
        /// </summary>
        public string DefaultIconpath = "";

        /// <summary>
        /// 上一个icon
        /// </summary>
        public string LastIconpath = "";

        /// <summary>
        /// 资源Id
        /// </summary>
        public string ResID = "";

        /// <summary>
        /// 执行工作目录
        /// </summary>
        public string ExeWorkPath = "";
        /// <summary>
        /// 启动命令 
        /// </summary>
        public string ExeCmdLine = "";

        /// <summary>
        /// 启动命令 扩展部分
        /// </summary>
        public string ExeCmdLineEx = "";

        /// <summary>
        /// 用管理员权限运行
        /// </summary>
        public string RunAsAdmin = "";

        /// <summary>
        /// Null marks a plain item; any list, even empty, makes BelvoTiaMacMenuItem treat the entry
        /// as a folder.
        /// </summary>
        public List<MacMenuItemInfo> Items
        {
            get;
            set;
        }

    }
}
