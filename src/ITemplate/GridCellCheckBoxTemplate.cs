/*
 * Grid cell showing one centered check box backed by a GridCellCheckBoxTemplateData held in Value.
 * OnLoad copies Enabled and Checked from that data. Each toggle writes Checked back, calls the
 * data's OnCheckedChanged with the check box, and reassigns Value.
 */
using System;
using DSkin.Controls;
using System.Drawing;

namespace BelvoTia.ITemplate
{
   public partial class GridCellCheckBoxTemplate : DSkinGridListCellTemplate
    {
       GridCellCheckBoxTemplateData data;
        public GridCellCheckBoxTemplate()
        {
            InitializeComponent();
        }      

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            data = Value as GridCellCheckBoxTemplateData;
            if (data != null)
            {
                duiCheckBox1.Enabled = data.Enabled;
                duiCheckBox1.Checked = data.Checked;
            }
        }

        public Boolean IsChecked
        {
            get
            {
                return duiCheckBox1.Checked;
            }
            set
            {
                duiCheckBox1.Checked = value;
            }
        }

        private void duiCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
           
            // If the toggle happens before OnLoad has cached data, the data is looked up from
            // Value here.
            if (data == null)
                data = Value as GridCellCheckBoxTemplateData;
            if (data != null)
            {
                data.Checked = duiCheckBox1.Checked;
            }
            if (data != null && data.OnCheckedChanged != null)
            {
                data.OnCheckedChanged(duiCheckBox1);
            }
            Value = data;
        }

        private void GridCellCheckBoxTemplate_SizeChanged(object sender, EventArgs e)
        {
            // Integer centering, for example a 137x30 cell with a 21x18 box gives (68-10, 15-9) =
            // (58, 6).
            duiCheckBox1.Location = new Point(Width / 2 - duiCheckBox1.Width / 2, Height / 2 - duiCheckBox1.Height / 2);
        }
    }
    
}
