/*
 * Button whose base and border colors InitializeComponent sets to transparent at 100x100. The
 * three public bitmap fields are only declared here and are not read by this class.
 */
using DSkin.DirectUI;
using System.Drawing;

namespace BelvoTia.ITemplate
{
   public partial class IbootStrapSubItemTemplate : DuiButton
    {
        public IbootStrapSubItemTemplate()
        {
            InitializeComponent(); 
        }

        /// <summary>
        /// 左侧显示的图标，显示范围为45*45
        /// </summary>
        public Bitmap HeadImage;

        /// <summary>
        /// 当鼠标悬停的时候显示的状态图片 ，显示范围为45*45
        /// </summary>
        public Bitmap HoverHeadImage;

        /// <summary>
        /// 当左侧菜单选中的时候显示的图片，显示范围 为45*45
        /// </summary>
        public Bitmap SelectedHeadImage;
    }
}
