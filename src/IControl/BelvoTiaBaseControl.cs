using System.ComponentModel;
using DSkin.Controls;

namespace BelvoTia.IControl
{
    /// <summary>
    /// DSkin base control used as a plain DUI surface; the calendar puts its header row and day
    /// cells on it through DUIControls.
    /// </summary>
    public class BelvoTiaBaseControl : DSkinBaseControl
    {
        private IContainer components;

        public BelvoTiaBaseControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
