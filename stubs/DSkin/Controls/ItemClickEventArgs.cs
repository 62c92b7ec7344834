// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>A click on a list item: the top-level item, its index and the mouse data.</summary>
    public class ItemClickEventArgs : MouseEventArgs
    {
        public ItemClickEventArgs(int index, DuiBaseControl control, MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
            Index = index;
            Control = control;
        }

        public int Index { get; private set; }

        public DuiBaseControl Control { get; private set; }
    }
}
