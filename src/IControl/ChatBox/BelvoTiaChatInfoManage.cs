/*
 * Turns clicks on the four action buttons into one OnControlClick event, passing the clicked
 * button as sender so handlers can tell them apart, while the close button raises OnControlClose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelvoTia.IControl.ChatBox
{
    public partial class BelvoTiaChatInfoManage : DSkin.Controls.DSkinUserControl
    {
        public BelvoTiaChatInfoManage()
        {
            InitializeComponent();
        
        }

        [Description("控制点击时间")]
        public event EventHandler<EventArgs> OnControlClick;

        public event EventHandler<EventArgs> OnControlClose;

        private void BtnClick(object sender,EventArgs e)
        {
            // If nothing has subscribed, the click is ignored.
            OnControlClick?.Invoke(sender, e);
        }

        private void BtnClose(object sender, EventArgs e)
        {
            OnControlClose?.Invoke(sender, e);
        }
    
    
    }
}
