/*
 * Grid cell that shows Cell.Value as text in a single label, using an empty string for null.
 * OnLoad subscribes to the cell's ValueChanged so later values refresh the text, aligns the text
 * by the cell's DockStyle, and copies the cell's fore color.
 */
using DSkin.Controls;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace BelvoTia.ITemplate
{
   public partial class GridCellLabelTemplate : DSkinGridListCellTemplate
    {
        
        public GridCellLabelTemplate()
        {
            InitializeComponent();
        }

        void Cell_ValueChanged(object sender, EventArgs e)
        {
            LblInfo.Text = Cell.Value == null ? "" : Cell.Value.ToString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Cell.ValueChanged += Cell_ValueChanged;
            //定义文字不同DockStyle下的显示系数
            if (Cell.DockStyle == DockStyle.Left)
            {
                LblInfo.TextAlign = ContentAlignment.MiddleLeft;
            }
            else if (Cell.DockStyle == DockStyle.Right)
            {
                LblInfo.TextAlign = ContentAlignment.MiddleRight;
            }
            else if (Cell.DockStyle == DockStyle.Top)
            {
                LblInfo.TextAlign = ContentAlignment.TopCenter;
            }
            else if (Cell.DockStyle == DockStyle.Bottom)
            {
                LblInfo.TextAlign = ContentAlignment.BottomCenter;
            }
            // A Fill or None dock matches no branch above and keeps the BottomCenter alignment set
            // in InitializeComponent.
            LblInfo.ForeColor = Cell.ForeColor;
            LblInfo.Text = Cell.Value == null ? "" : Cell.Value.ToString();
            // The tooltip is set only here, so Cell_ValueChanged leaves it showing the value from
            // load time.
            LblInfo.ToolTip = Cell.Value == null?"":Cell.Value.ToString();
        }
    }
}
