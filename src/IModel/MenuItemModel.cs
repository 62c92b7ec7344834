using System.Collections.Generic;
using System.Drawing;

namespace BelvoTia.IModel
{
    /// <summary>
    /// 菜单项
    /// </summary>
    public class MenuItemModel
    {
        /// <summary>
        /// 菜单名
        /// </summary>
        public string MenuItem = "";
        
        /// <summary>
        /// 默认头像
        /// </summary>
        public Image HeadImage;
        
        /// <summary>
        /// 指点头像
        /// </summary>
        public Image HoverHeadImage;
        
        /// <summary>
        /// 选中头像
        /// </summary>
        public Image SelectedHeadImage;
        
        /// <summary>
        /// 值
        /// </summary>
        public object Value = "";
        
        /// <summary>
        /// 子菜单
        /// </summary>
        public List<string> SubMenuItems = new List<string>();
    }
}
