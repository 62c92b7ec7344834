namespace BelvoTia.IControl
{
    /// <summary>
    /// 菜单事件来自的项的类型
    /// </summary>
    public enum MenuItemType
    {
        /// <summary>
        /// 菜单标题
        /// </summary>
        MenuItem,
        /// <summary>
        /// 子菜单项
        /// </summary>
        SubMenuType
    }
}
