using System.Drawing;
using System.Windows.Forms;

namespace BelvoTia.IControl.DockControl
{
    /// <summary>
    /// Panel that FrmDockContentBase windows dock into: a quarter of its width or height along
    /// each edge is a dock zone for that edge, and the middle docks as Fill.
    /// </summary>
    public class BelvoTiaDockPanel : Panel
    {
        /// <summary>
        /// 停靠位置，由最后一次 IsContainPoint 得出
        /// </summary>
        public DockStyle DockStyle { get; private set; }

        /// <summary>
        /// Finds the dock zone under a screen point and keeps it in DockStyle; a point outside the
        /// panel gives None.
        /// </summary>
        public bool IsContainPoint(Point screenPoint)
        {
            Point p = PointToClient(screenPoint);
            int bandX = ClientSize.Width / 4, bandY = ClientSize.Height / 4;
            if (!ClientRectangle.Contains(p))
            {
                DockStyle = DockStyle.None;
            }
            else if (p.X < bandX)
            {
                DockStyle = DockStyle.Left;
            }
            else if (p.X >= ClientSize.Width - bandX)
            {
                DockStyle = DockStyle.Right;
            }
            else if (p.Y < bandY)
            {
                DockStyle = DockStyle.Top;
            }
            else if (p.Y >= ClientSize.Height - bandY)
            {
                DockStyle = DockStyle.Bottom;
            }
            else
            {
                DockStyle = DockStyle.Fill;
            }
            return DockStyle != DockStyle.None;
        }

        /// <summary>
        /// Docks the content panel at DockStyle, an edge panel taking the size of its zone; null
        /// does nothing.
        /// </summary>
        public void AddMidForm(BelvoTiaDockPanel content)
        {
            if (content == null)
            {
                return;
            }
            content.Size = new Size(ClientSize.Width / 4, ClientSize.Height / 4);
            content.Dock = DockStyle;
            Controls.Add(content);
            if (DockStyle == DockStyle.Fill)
            {
                // Docked last, so it fills what the edge panels leave.
                content.BringToFront();
            }
        }
    }
}
