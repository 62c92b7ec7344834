// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// A WinForms control that hosts a tree of Dui elements on an inner surface covering it. Mouse
    /// input that reaches the surface is handed on to this control's own events.
    /// </summary>
    public class DSkinBaseControl : Control
    {
        private bool sudokuDrawBackImage;
        private Padding sudokuPartitionWidth;
        private bool layeredPainting;

        public DSkinBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Borders = new DuiBorders(this);
            DuiBackgroundRender = new DuiBackgroundRender(this);
            InnerDuiControl = new DuiBaseControl();
            InnerDuiControl.Bounds = ClientRectangle;
            Controls.Add(InnerDuiControl);
        }

        /// <summary>The root element of the hosted tree; it covers the whole control.</summary>
        [Browsable(false)]
        public DuiBaseControl InnerDuiControl { get; private set; }

        /// <summary>The top-level elements of the hosted tree.</summary>
        [Browsable(false)]
        public DuiControlCollection DUIControls
        {
            get { return InnerDuiControl.Controls; }
        }

        [Browsable(false)]
        public DuiBorders Borders { get; private set; }

        [Browsable(false)]
        public DuiBackgroundRender DuiBackgroundRender { get; private set; }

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

        /// <summary>Calls the step on the UI thread once a frame until it returns false.</summary>
        public void DoEffect(Func<bool> step)
        {
            EffectTimer.Run(this, step);
        }

        /// <summary>Paints over the background and the control's own content; overrides add their drawing here.</summary>
        protected virtual void OnLayeredPaint(PaintEventArgs e)
        {
        }

        /// <summary>Draws the control's own content (text, face, image) before OnLayeredPaint.</summary>
        protected virtual void PaintContent(PaintEventArgs e)
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            InnerDuiControl.Bounds = ClientRectangle;
            base.OnSizeChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            InnerDuiControl.Bounds = ClientRectangle;
            base.OnLayout(levent);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Ordinary child controls stand above the Dui surface.
            if (e.Control != InnerDuiControl)
            {
                InnerDuiControl.SendToBack();
            }
        }

        /// <summary>The Dui surface shows what this control paints, so it is repainted with it.</summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            InnerDuiControl.Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackColor.A < 255)
            {
                DuiPaint.ParentThrough(this, e, InvokePaintBackground, InvokePaint);
            }
            DuiPaint.Background(e.Graphics, Size, BackColor, BackgroundImage, BackgroundImageLayout, sudokuDrawBackImage, sudokuPartitionWidth, DuiBackgroundRender.Radius);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // An OnLayeredPaint override may call base.OnPaint: that inner call draws nothing more.
            if (layeredPainting)
            {
                return;
            }
            base.OnPaint(e);
            layeredPainting = true;
            try
            {
                PaintContent(e);
                OnLayeredPaint(e);
            }
            finally
            {
                layeredPainting = false;
            }
            Borders.Draw(e.Graphics, Size);
            DuiBackgroundRender.DrawOutline(e.Graphics, Size);
        }

        /// <summary>The content area: the client area less the Padding, where docked child controls go.</summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = ClientRectangle;
                return new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, r.Width - Padding.Horizontal, r.Height - Padding.Vertical);
            }
        }

        internal void MouseFromSurface(DuiBaseControl.MouseKind kind, MouseEventArgs e)
        {
            switch (kind)
            {
                case DuiBaseControl.MouseKind.Down:
                    OnMouseDown(e);
                    break;
                case DuiBaseControl.MouseKind.Up:
                    OnMouseUp(e);
                    break;
                case DuiBaseControl.MouseKind.Move:
                    OnMouseMove(e);
                    break;
                case DuiBaseControl.MouseKind.Click:
                    OnClick(e);
                    OnMouseClick(e);
                    break;
                case DuiBaseControl.MouseKind.DoubleClick:
                    OnDoubleClick(e);
                    OnMouseDoubleClick(e);
                    break;
                case DuiBaseControl.MouseKind.Wheel:
                    OnMouseWheel(e);
                    break;
            }
        }

        internal void HoverFromSurface(bool enter)
        {
            if (enter)
            {
                OnMouseEnter(EventArgs.Empty);
            }
            else
            {
                OnMouseLeave(EventArgs.Empty);
            }
        }
    }
}
