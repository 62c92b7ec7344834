/*
 * Sets up a DSkin check box with the application's look. It uses a fixed 9-point font with
 * ClearType text and a 14-pixel check square on the left. Its gray, light and translucent purple
 * colors cover the normal, hover, pressed and disabled states. The constructor only assigns
 * properties, and disposal releases the designer container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using DSkin;
namespace BelvoTia.IControl
{
    public class BelvoTiaCheckBox : DSkin.Controls.DSkinCheckBox
    {
        private IContainer components;

        public BelvoTiaCheckBox()
        {
            // InitializeComponent runs first so that the components container exists before
            // Dispose can be reached.
            InitializeComponent();
            Font = new Font("微软雅黑", 9F);
            TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            CheckAlign = ContentAlignment.MiddleLeft;
            Checked = false;
            CheckFlagColor = Color.FromArgb(64, 64, 64);
            CheckFlagColorDisabled = Color.Gray;
            CheckRectBackColorDisabled = Color.SeaShell;
            // Highlight and pressed backgrounds share one color with alpha 100 of 255, so the
            // square tints translucently instead of covering what lies beneath it.
            CheckRectBackColorHighLight = Color.FromArgb(100, 156, 102, 204);
            CheckRectBackColorNormal = Color.FromArgb(234, 234, 234);
            CheckRectBackColorPressed = Color.FromArgb(100, 156, 102, 204);
            CheckRectColor = Color.FromArgb(186, 185, 185);
            CheckRectColorDisabled = Color.Gray;
            CheckRectWidth = 14;
            CheckState = CheckState.Unchecked;
            InnerPaddingWidth = 2;
            InnerRectInflate = 3;

            // These are designer values; any Location or Size that a host form assigns after
            // construction replaces them.
            Location = new Point(46, 7);
            Size = new Size(21, 18);
            SpaceBetweenCheckMarkAndText = 3;

            TextColorDisabled = Color.Gray;

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
