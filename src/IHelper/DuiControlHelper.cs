using System.Drawing;
using System.Windows.Forms;
using BelvoTia.ITemplate;

namespace BelvoTia.IHelper
{
    /// <summary>
    /// Dui 元素帮助类
    /// </summary>
    public static class DuiControlHelper
    {
        /// <summary>
        /// 列表文本项。Text 与传入的文字相同，内边距在设置大小之后赋值，所以不被模板按高度算出的内边距覆盖
        /// </summary>
        /// <param name="text">文字</param>
        /// <param name="size">大小</param>
        /// <param name="foreColor">文字颜色</param>
        /// <param name="font">字体</param>
        /// <param name="textPadding">文字内边距</param>
        /// <returns></returns>
        public static LableItemTemplate LblInfo(string text, Size size, Color foreColor, Font font, Padding textPadding)
        {
            LableItemTemplate item = new LableItemTemplate();
            item.AutoSize = false;
            item.Text = text;
            item.Font = font;
            item.ForeColor = foreColor;
            item.Size = size;
            item.TextInnerPadding = textPadding;
            return item;
        }

        /// <summary>
        /// 侧边菜单子项：文字靠左，图标为 head
        /// </summary>
        /// <param name="caption">文字</param>
        /// <param name="txtPadding">文字内边距</param>
        /// <param name="head">图标</param>
        /// <param name="hoverHead">悬停时的图标</param>
        /// <param name="selectedHead">选中时的图标</param>
        /// <param name="size">大小</param>
        /// <param name="font">字体</param>
        /// <param name="foreColor">文字颜色</param>
        /// <returns></returns>
        public static IbootStrapSubItemTemplate IbootStrapSubItem(string caption, Padding txtPadding, Bitmap head, Bitmap hoverHead, Bitmap selectedHead, Size size, Font font, Color foreColor)
        {
            IbootStrapSubItemTemplate item = new IbootStrapSubItemTemplate();
            item.Text = caption;
            item.TextAlign = ContentAlignment.MiddleLeft;
            item.TextInnerPadding = txtPadding;
            item.Size = size;
            item.Font = font;
            item.ForeColor = foreColor;
            item.HeadImage = head;
            item.HoverHeadImage = hoverHead;
            item.SelectedHeadImage = selectedHead;
            item.Image = head;
            return item;
        }
    }
}
