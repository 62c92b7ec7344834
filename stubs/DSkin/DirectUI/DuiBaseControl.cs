// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using DSkin.Controls;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A DirectUI element. Here it is a light WinForms control: WinForms lays it out, paints it and
    /// routes input to it; the element bubbles mouse events to its parent element and host.
    /// </summary>
    public class DuiBaseControl : Control
    {
        private static readonly ToolTip tips = new ToolTip();
        private Padding sudokuPartitionWidth;
        private bool sudokuDrawBackImage;
        private string toolTip;
        private SizeF inheritanceSize;
        private Control sizeSource;
        private bool hidden;

        public DuiBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.Transparent;
            Borders = new DuiBorders(this);
            BackgroundRender = new DuiBackgroundRender(this);
            MouseEventBubble = true;
        }

        /// <summary>Elements stand edge to edge unless a Margin is given.</summary>
        protected override Padding DefaultMargin
        {
            get { return Padding.Empty; }
        }

        public new event EventHandler<MouseEventArgs> MouseEnter;
        public new event EventHandler<DuiMouseEventArgs> MouseClick;
        public new event EventHandler<DuiMouseEventArgs> MouseDoubleClick;
        public new event EventHandler<DuiMouseEventArgs> MouseDown;
        public new event EventHandler<DuiMouseEventArgs> MouseUp;
        public new event EventHandler<DuiMouseEventArgs> MouseMove;
        public new event EventHandler<PaintEventArgs> Paint;
        public event EventHandler<PaintEventArgs> PrePaint;
        public event EventHandler StartPaint;
        public event EventHandler Load;

        [Browsable(false)]
        public DuiBorders Borders { get; private set; }

        [Browsable(false)]
        public DuiBackgroundRender BackgroundRender { get; private set; }

        public bool DesignModeCanMove { get; set; }

        public bool DesignModeCanResize { get; set; }

        public bool DesignModeCanSelect { get; set; }

        public virtual bool IsSelected { get; set; }

        /// <summary>False: mouse events stop at this element and do not reach its parent or host.</summary>
        public bool MouseEventBubble { get; set; }

        public bool IsMouseEnter { get; private set; }

        public bool Loaded { get; private set; }

        /// <summary>The WinForms control that hosts the tree this element is in; null until attached.</summary>
        [Browsable(false)]
        public DSkinBaseControl HostControl
        {
            get
            {
                for (Control p = Parent; p != null; p = p.Parent)
                {
                    if (p is DSkinBaseControl)
                    {
                        return (DSkinBaseControl)p;
                    }
                }
                return null;
            }
        }

        /// <summary>Share of the parent's width and height this element takes (0 = not inherited).</summary>
        public SizeF InheritanceSize
        {
            get { return inheritanceSize; }
            set { inheritanceSize = value; FollowParentSize(); }
        }

        public bool SudokuDrawBackImage
        {
            get { return sudokuDrawBackImage; }
            set { sudokuDrawBackImage = value; Invalidate(); }
        }

        public Padding SudokuPartitionWidth
        {
            get { return sudokuPartitionWidth; }
            set { sudokuPartitionWidth = value; Invalidate(); }
        }

        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; tips.SetToolTip(this, value); }
        }

        public Point LocationToScreen
        {
            get { return PointToScreen(Point.Empty); }
        }

        /// <summary>Position relative to the painting surface of the host control.</summary>
        public Point LocationToControl
        {
            get
            {
                Point p = Point.Empty;
                for (Control c = this; c != null && !(c is DSkinBaseControl); c = c.Parent)
                {
                    p.Offset(c.Location);
                }
                return p;
            }
        }

        /// <summary>The control's own Visible setting, also while the window it is in is not shown yet.</summary>
        internal static bool OwnVisible(Control c)
        {
            DuiBaseControl d = c as DuiBaseControl;
            return d != null ? !d.hidden : c.Visible;
        }

        protected override void SetVisibleCore(bool value)
        {
            hidden = !value;
            base.SetVisibleCore(value);
        }

        /// <summary>
        /// The child elements in the order they were added, as DirectUI keeps them. WinForms holds
        /// them newest first (each new one is brought to the front), so that, as DirectUI paints
        /// them, one added later stands above those added before.
        /// </summary>
        [Browsable(false)]
        public new DuiControlCollection Controls
        {
            get { return new DuiControlCollection(base.Controls); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.BringToFront();
            base.OnControlAdded(e);
        }

        public override LayoutEngine LayoutEngine
        {
            get { return DuiLayout.Instance; }
        }

        /// <summary>Calls the step on the UI thread once a frame until it returns false.</summary>
        public void DoEffect(Func<bool> step)
        {
            EffectTimer.Run(this, step);
        }

        /// <summary>Runs the action on the UI thread and repaints.</summary>
        public void ManagedTask(Action action, bool invalidate)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
            if (invalidate)
            {
                Invalidate();
            }
        }

        protected virtual void OnLoad(EventArgs e)
        {
            if (Load != null)
            {
                Load(this, e);
            }
        }

        protected virtual void OnPrePaint(PaintEventArgs e)
        {
            if (PrePaint != null)
            {
                PrePaint(this, e);
            }
        }

        /// <summary>Draws the element's own content (text, face, image) between PrePaint and Paint.</summary>
        protected virtual void PaintContent(PaintEventArgs e)
        {
        }

        protected virtual void OnMouseClick(DuiMouseEventArgs e)
        {
            if (MouseClick != null)
            {
                MouseClick(this, e);
            }
        }

        protected virtual void OnMouseDoubleClick(DuiMouseEventArgs e)
        {
            if (MouseDoubleClick != null)
            {
                MouseDoubleClick(this, e);
            }
        }

        protected virtual void OnMouseDown(DuiMouseEventArgs e)
        {
            if (MouseDown != null)
            {
                MouseDown(this, e);
            }
        }

        protected virtual void OnMouseUp(DuiMouseEventArgs e)
        {
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }

        protected virtual void OnMouseMove(DuiMouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Route(MouseKind.Down, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Route(MouseKind.Up, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Route(MouseKind.Move, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Route(MouseKind.Click, e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Route(MouseKind.DoubleClick, e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Route(MouseKind.Wheel, e);
        }

        /// <summary>
        /// A wheel notch reaches the host once, through Route: the message is not handed on to the
        /// parent window as Mono would do, which took it to the host a second time.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x020A;
            if (m.Msg != WM_MOUSEWHEEL)
            {
                base.WndProc(ref m);
                return;
            }
            Point p = PointToClient(Cursor.Position);
            OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, (short)((long)m.WParam >> 16)));
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            HoverEnter();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Moving onto a child element is not leaving this element.
            for (DuiBaseControl d = this; d != null && d.IsMouseEnter; d = d.Parent as DuiBaseControl)
            {
                if (d.CursorOnChild())
                {
                    break;
                }
                d.HoverLeave();
            }
        }

        private void HoverEnter()
        {
            if (IsMouseEnter)
            {
                return;
            }
            DuiBaseControl parent = Parent as DuiBaseControl;
            if (parent != null)
            {
                parent.HoverEnter();
            }
            IsMouseEnter = true;
            base.OnMouseEnter(EventArgs.Empty);
            if (MouseEnter != null)
            {
                Point p = IsHandleCreated ? PointToClient(Cursor.Position) : Point.Empty;
                MouseEnter(this, new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            }
            DSkinBaseControl host = Parent as DSkinBaseControl;
            if (host != null)
            {
                host.HoverFromSurface(true);
            }
            Invalidate();
        }

        private void HoverLeave()
        {
            IsMouseEnter = false;
            base.OnMouseLeave(EventArgs.Empty);
            DSkinBaseControl host = Parent as DSkinBaseControl;
            if (host != null)
            {
                host.HoverFromSurface(false);
            }
            Invalidate();
        }

        private bool CursorOnChild()
        {
            if (!IsHandleCreated)
            {
                return false;
            }
            Point p = PointToClient(Cursor.Position);
            foreach (Control c in Controls)
            {
                if (c.Visible && c.Bounds.Contains(p))
                {
                    return true;
                }
            }
            return false;
        }

        internal enum MouseKind
        {
            Down,
            Up,
            Move,
            Click,
            DoubleClick,
            Wheel
        }

        /// <summary>Raises the Dui event of this element, then bubbles it to the parent element or host.</summary>
        internal void Route(MouseKind kind, MouseEventArgs e)
        {
            DuiMouseEventArgs de = new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, true, this);
            switch (kind)
            {
                case MouseKind.Down:
                    OnMouseDown(de);
                    break;
                case MouseKind.Up:
                    OnMouseUp(de);
                    break;
                case MouseKind.Move:
                    OnMouseMove(de);
                    break;
                case MouseKind.Click:
                    OnMouseClick(de);
                    break;
                case MouseKind.DoubleClick:
                    OnMouseDoubleClick(de);
                    break;
            }
            if (!MouseEventBubble || Parent == null)
            {
                return;
            }
            MouseEventArgs up = new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta);
            DuiBaseControl parent = Parent as DuiBaseControl;
            if (parent != null)
            {
                parent.Route(kind, up);
            }
            else if (Parent is DSkinBaseControl)
            {
                ((DSkinBaseControl)Parent).MouseFromSurface(kind, up);
            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (sizeSource != null)
            {
                sizeSource.SizeChanged -= ParentSizeChanged;
            }
            sizeSource = Parent;
            if (sizeSource != null)
            {
                sizeSource.SizeChanged += ParentSizeChanged;
                FollowParentSize();
            }
            if (HostControl != null)
            {
                LoadTree(this);
            }
        }

        private void ParentSizeChanged(object sender, EventArgs e)
        {
            FollowParentSize();
        }

        private void FollowParentSize()
        {
            if (Parent == null)
            {
                return;
            }
            if (inheritanceSize.Width > 0)
            {
                Width = (int)(Parent.ClientSize.Width * inheritanceSize.Width);
            }
            if (inheritanceSize.Height > 0)
            {
                Height = (int)(Parent.ClientSize.Height * inheritanceSize.Height);
            }
        }

        /// <summary>Raises Load once on an element and on each of its elements once they are in a host's tree.</summary>
        internal static void LoadTree(Control c)
        {
            DuiBaseControl d = c as DuiBaseControl;
            if (d != null && !d.Loaded)
            {
                d.Loaded = true;
                d.OnLoad(EventArgs.Empty);
            }
            foreach (Control child in c.Controls)
            {
                LoadTree(child);
            }
        }

        /// <summary>Elements stand over what their parent paints, so they are repainted with it.</summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            foreach (Control c in Controls)
            {
                c.Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackColor.A < 255 && Parent != null)
            {
                DuiPaint.ParentThrough(this, e, InvokePaintBackground, InvokePaint);
                DuiPaint.SiblingsBelow(this, e, InvokePaintBackground, InvokePaint);
            }
            DuiPaint.Background(e.Graphics, Size, BackColor, BackgroundImage, BackgroundImageLayout, sudokuDrawBackImage, sudokuPartitionWidth, BackgroundRender.Radius);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (StartPaint != null)
            {
                StartPaint(this, EventArgs.Empty);
            }
            OnPrePaint(e);
            PaintContent(e);
            Borders.Draw(e.Graphics, Size);
            BackgroundRender.DrawOutline(e.Graphics, Size);
            if (Paint != null)
            {
                Paint(this, e);
            }
        }
    }

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta, bool bubble, DuiBaseControl control)
            : base(button, clicks, x, y, delta)
        {
            Control = control;
        }

        /// <summary>The element the event is about.</summary>
        public DuiBaseControl Control { get; private set; }
    }

    /// <summary>The children of an element in the order they were added (WinForms holds them newest first).</summary>
    public class DuiControlCollection : IEnumerable
    {
        private readonly Control.ControlCollection controls;

        internal DuiControlCollection(Control.ControlCollection controls)
        {
            this.controls = controls;
        }

        public int Count
        {
            get { return controls.Count; }
        }

        public Control this[int index]
        {
            get { return controls[controls.Count - 1 - index]; }
        }

        public void Add(Control value)
        {
            controls.Add(value);
        }

        public void AddRange(Control[] values)
        {
            foreach (Control value in values)
            {
                controls.Add(value);
            }
        }

        public void Remove(Control value)
        {
            controls.Remove(value);
        }

        public void Clear()
        {
            controls.Clear();
        }

        public int IndexOf(Control value)
        {
            int index = controls.IndexOf(value);
            return index < 0 ? -1 : controls.Count - 1 - index;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }
    }

    /// <summary>
    /// Lays out elements in the order they were added: docked ones with their Margin as the gap (a
    /// Fill element takes the space left so far and leaves it to those after it), the others where
    /// they stand.
    /// </summary>
    internal class DuiLayout : LayoutEngine
    {
        public static readonly DuiLayout Instance = new DuiLayout();

        public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
        {
            Control parent = (Control)container;
            Rectangle space = parent.DisplayRectangle;
            space = new Rectangle(space.X + parent.Padding.Left, space.Y + parent.Padding.Top,
                space.Width - parent.Padding.Horizontal, space.Height - parent.Padding.Vertical);
            int count = parent.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                Control c = parent.Controls[count - 1 - i];
                if (!DuiBaseControl.OwnVisible(c) || c.Dock == DockStyle.None)
                {
                    continue;
                }
                Padding m = c.Margin;
                switch (c.Dock)
                {
                    case DockStyle.Top:
                        c.Bounds = new Rectangle(space.X + m.Left, space.Y + m.Top, space.Width - m.Horizontal, c.Height);
                        space = Rectangle.FromLTRB(space.X, c.Bottom + m.Bottom, space.Right, space.Bottom);
                        break;
                    case DockStyle.Bottom:
                        c.Bounds = new Rectangle(space.X + m.Left, space.Bottom - m.Bottom - c.Height, space.Width - m.Horizontal, c.Height);
                        space = Rectangle.FromLTRB(space.X, space.Y, space.Right, c.Top - m.Top);
                        break;
                    case DockStyle.Left:
                        c.Bounds = new Rectangle(space.X + m.Left, space.Y + m.Top, c.Width, space.Height - m.Vertical);
                        space = Rectangle.FromLTRB(c.Right + m.Right, space.Y, space.Right, space.Bottom);
                        break;
                    case DockStyle.Right:
                        c.Bounds = new Rectangle(space.Right - m.Right - c.Width, space.Y + m.Top, c.Width, space.Height - m.Vertical);
                        space = Rectangle.FromLTRB(space.X, space.Y, c.Left - m.Left, space.Bottom);
                        break;
                    case DockStyle.Fill:
                        c.Bounds = new Rectangle(space.X + m.Left, space.Y + m.Top, Math.Max(0, space.Width - m.Horizontal), Math.Max(0, space.Height - m.Vertical));
                        break;
                }
            }
            return false;
        }
    }

    /// <summary>Frame loop on a WinForms timer: calls the step until it returns false or its control is disposed.</summary>
    internal static class EffectTimer
    {
        public static void Run(Control owner, Func<bool> step)
        {
            Timer timer = new Timer();
            timer.Interval = 15;
            timer.Tick += (s, e) =>
            {
                if (owner.IsDisposed || !step())
                {
                    timer.Stop();
                    timer.Dispose();
                }
            };
            timer.Start();
        }
    }

    public static class DuiEffectExtensions
    {
        /// <summary>Moves the int property <paramref name="propertyName"/> from one value to another over the given time, ending exactly on the target.</summary>
        public static void DoEffect<T>(this T control, int from, int to, int milliseconds, string propertyName, Action<bool> completed) where T : DuiBaseControl
        {
            System.Reflection.PropertyInfo property = control.GetType().GetProperty(propertyName, typeof(int));
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            property.SetValue(control, from, null);
            EffectTimer.Run(control, () =>
            {
                double t = milliseconds <= 0 ? 1 : Math.Min(1, clock.ElapsedMilliseconds / (double)milliseconds);
                property.SetValue(control, t >= 1 ? to : from + (int)Math.Round((to - from) * t), null);
                if (t < 1)
                {
                    return true;
                }
                if (completed != null)
                {
                    completed(true);
                }
                return false;
            });
        }
    }

    public enum TextEffects
    {
        None,
        Gradient,
        ENGRAVED,
        Glow,
        TextAll,
        MouseMove,
        Forme
    }
}
