using System;
using BelvoTia.ITemplate;
using DSkin.DirectUI;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 菜单事件参数
    /// </summary>
    public class MenuItemArge : EventArgs
    {
        /// <summary>
        /// 触发事件的菜单组
        /// </summary>
        public object Sender { get; set; }

        /// <summary>
        /// 菜单组的标题按钮
        /// </summary>
        public DuiButton MenuItem { get; set; }

        /// <summary>
        /// 子菜单项；标题的事件为 null
        /// </summary>
        public IbootStrapSubItemTemplate SubMenuItem { get; set; }

        /// <summary>
        /// 标题或子菜单项的文字
        /// </summary>
        public string MenuCaption { get; set; }

        /// <summary>
        /// 来自标题还是子菜单项
        /// </summary>
        public MenuItemType MenuItemType { get; set; }

        /// <summary>
        /// 菜单组的值
        /// </summary>
        public object Value { get; set; }
    }
}
