// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DSkin
{
    public static class NativeMethods
    {
        /// <summary>
        /// Called from a MouseDown: moves the window of the handle with the mouse until the left
        /// button is released, then returns (a modal move loop, in managed code).
        /// </summary>
        public static void MouseToMoveControl(IntPtr handle)
        {
            Control window = Control.FromHandle(handle);
            Point cursorStart = Cursor.Position;
            Point locationStart = window.Location;
            while ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
            {
                Point now = Cursor.Position;
                window.Location = new Point(locationStart.X + now.X - cursorStart.X, locationStart.Y + now.Y - cursorStart.Y);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }
}
