namespace BelvoTia.IControl.MacButton
{
    /// <summary>
    /// 按钮类型
    /// </summary>
    public enum MacMenuItemType
    {
        /// <summary>
        /// 快捷方式
        /// </summary>
        Shortcut,
        /// <summary>
        /// 分隔符
        /// </summary>
        Separator,
        /// <summary>
        /// 文件夹
        /// </summary>
        Folder
    }
}
