// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DSkin.Common
{
    /// <summary>An ordered list that tells when an item is added or removed.</summary>
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public event EventHandler<CollectionEventArgs<T>> ItemAdded;
        public event EventHandler<CollectionEventArgs<T>> ItemRemoved;

        public T Find(Predicate<T> match)
        {
            foreach (T item in this)
            {
                if (match(item))
                {
                    return item;
                }
            }
            return default(T);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (ItemAdded != null)
            {
                ItemAdded(this, new CollectionEventArgs<T>(item, index));
            }
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            if (ItemRemoved != null)
            {
                ItemRemoved(this, new CollectionEventArgs<T>(item, index));
            }
        }

        protected override void ClearItems()
        {
            while (Count > 0)
            {
                RemoveItem(Count - 1);
            }
        }
    }

    public class CollectionEventArgs<T> : EventArgs
    {
        public CollectionEventArgs(T item, int index)
        {
            Item = item;
            Index = index;
        }

        public T Item { get; private set; }

        public int Index { get; private set; }
    }

    public enum RoundStyle
    {
        None,
        All,
        Left,
        Right,
        Top,
        Bottom
    }

    public enum SizeGrip
    {
        None,
        All,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Top,
        Bottom,
        Left,
        Right
    }

    public static class GraphicsPathHelper
    {
        /// <summary>A rectangle whose corners named by the style are rounded with the given radius (diameter of the arc).</summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            if (correction)
            {
                rect.Width--;
                rect.Height--;
            }
            int d = Math.Max(0, Math.Min(radius, Math.Min(rect.Width, rect.Height)));
            bool tl = style == RoundStyle.All || style == RoundStyle.Left || style == RoundStyle.Top;
            bool tr = style == RoundStyle.All || style == RoundStyle.Right || style == RoundStyle.Top;
            bool br = style == RoundStyle.All || style == RoundStyle.Right || style == RoundStyle.Bottom;
            bool bl = style == RoundStyle.All || style == RoundStyle.Left || style == RoundStyle.Bottom;
            if (d < 2 || style == RoundStyle.None)
            {
                path.AddRectangle(rect);
                return path;
            }
            Corner(path, tl, rect.X, rect.Y, d, 180);
            Corner(path, tr, rect.Right - d, rect.Y, d, 270);
            Corner(path, br, rect.Right - d, rect.Bottom - d, d, 0);
            Corner(path, bl, rect.X, rect.Bottom - d, d, 90);
            path.CloseFigure();
            return path;
        }

        private static void Corner(GraphicsPath path, bool round, int x, int y, int d, float start)
        {
            if (round)
            {
                path.AddArc(x, y, d, d, start, 90);
                return;
            }
            // A square corner: the point of the arc's bounding box that the corner stands on.
            int cx = start == 180 || start == 90 ? x : x + d;
            int cy = start == 180 || start == 270 ? y : y + d;
            path.AddLine(cx, cy, cx, cy);
        }
    }
}
