/*
 * Draws a pill-shaped on/off switch: the control is a DuiButton that hosts a second DuiButton
 * (StrockButton) as the round knob. Setting StrockState recolours the track through SetStyle and
 * slides the knob to the matching end, by animation or, in design mode without DesignAnimotion, by
 * placing it at once. SetRadius recomputes the track rounding and the knob's size and position; it
 * runs when the control is built, resized, reoriented or given a new gap. Clicking the knob flips
 * the state and then raises StrockStateChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace BelvoTia.IControl
{
    public class IDuiSwitchButton : DuiButton
    {
        /// <summary>
        /// The switch starts closed, so the constructor's SetRadius puts the knob at the near end.
        /// </summary>
        private StrockState _strockState = StrockState.Close;

        /// <summary>
        /// Duration in milliseconds passed to DoEffect for each knob slide.
        /// </summary>
        private int _strockSpeed = 200;
        [Description("设置和获取滑块滑动的速度。(单位毫秒，如200，滑块将在200毫秒内完成动画，数值越小动画越快)")]
        [Category("BelvoTiaSwitchButton属性")]
        public int StrockSpeed
        {
            get { return _strockSpeed; }
            set { _strockSpeed = value; }
        }

        private bool _designAnimotion = false;
        [Description("设置和获取设计模式下开启动画预览")]
        [Category("BelvoTiaSwitchButton属性")]
        public bool DesignAnimotion
        {
            get { return _designAnimotion; }
            set { _designAnimotion = value; }
        }
        /// <summary>
        /// 初始化<see cref="IDuiSwitchButton"/>一个控件实例
        /// </summary>
        public IDuiSwitchButton()
        {
            // Runs first so the designer container exists before any other setup.
            InitializeComponent();

            IsPureColor = true;
            Text = "";
            ButtonBorderColor = Color.Transparent;
            // Reading StrockButton here creates the knob lazily; it must be added before
            // SetRadius, which sizes and places it.
            Controls.Add(StrockButton);
            SetRadius();
            SetStyle();

            // Keeps the knob square and at the correct end whenever the host is resized, since its
            // size derives from Height or Width.
            SizeChanged += (a, b) =>
            {
                SetRadius();
            };
        }

        [Description("设置和获取按钮状态（Open或Close）")]
        [Category("BelvoTiaSwitchButton属性")]
        public StrockState StrockState
        {
            get { return _strockState; }
            set
            {
                // SetStyle runs before the knob moves, so the track colour changes at once while
                // the knob is still sliding.
                _strockState = value;
                SetStyle();
                if(_strockState == StrockState.Open)
                {
                    if (Orientation == Orientation.Horizontal)
                    {
                        // The open position leaves one gap at the far edge; with Width 60, knob 26
                        // and gap 2, left = 60 - 26 - 2 = 32.
                        var left = this.Width - StrockButton.Width - SwitchViewStrockWidth;
                        // In the designer the knob jumps straight to the target unless
                        // DesignAnimotion asks for a preview.
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            StrockButton.Left = left;
                        }
                        else
                        {
                            // Slides Left from its current value to the target over StrockSpeed
                            // milliseconds; the completion callback does nothing.
                            StrockButton.DoEffect(StrockButton.Left, left, StrockSpeed, "Left", a =>
                            {

                            });
                        }
                    }
                    else if (Orientation == System.Windows.Forms.Orientation.Vertical)
                    {
                        // Vertical counterpart of the open case: with Height 60, knob 26 and gap
                        // 2, top = 32.
                        var top = this.Height - StrockButton.Height - SwitchViewStrockWidth;
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            StrockButton.Top = top;
                        }
                        else
                        {
                            StrockButton.DoEffect(StrockButton.Top, top, StrockSpeed, "Top", a =>
                            {

                            });
                        }
                    }
                }
                else if(_strockState == StrockState.Close)
                {
                    if (Orientation == Orientation.Horizontal)
                    {
                        // The closed position sits one gap from the near edge, e.g. left = 2 with
                        // the default gap.
                        var left = SwitchViewStrockWidth;
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            StrockButton.Left = left;
                        }
                        else {
                            StrockButton.DoEffect(StrockButton.Left, left, StrockSpeed, "Left", a =>
                            {

                            });
                        }
                    }
                    else if (Orientation == System.Windows.Forms.Orientation.Vertical)
                    {
                        var top = SwitchViewStrockWidth;
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            StrockButton.Top = top;
                        }
                        else
                        {
                            StrockButton.DoEffect(StrockButton.Top, top, StrockSpeed, "Top", a =>
                            {

                            });
                        }
                    }
                }
            }
        }

        private DuiButton _strockButton;
        [Description("滑块按钮")]
        [Category("BelvoTiaSwitchButton属性")]
        [Browsable(false)]
        public DuiButton StrockButton
        {
            get
            {
                // A new knob is built on first access and again if the old one was disposed, so
                // callers always get a live instance.
                if(_strockButton == null || _strockButton.IsDisposed)
                {
                    _strockButton = new DuiButton();
                    _strockButton.Text = "";
                    _strockButton.IsPureColor = true;
                    // Takes the knob colour current at creation; later colour changes reach it
                    // through SetStyle.
                    _strockButton.BaseColor = SwitchViewStrockColor;
                    _strockButton.DesignModeCanMove = false;
                    _strockButton.DesignModeCanSelect = false;
                    _strockButton.DesignModeCanResize = false;
                    _strockButton.ButtonBorderColor = Color.Transparent;
                    // Only a click on the knob itself toggles the switch.
                    _strockButton.MouseClick += (s, e) => {
                        // Setting the property also moves and recolours the knob; the event is
                        // raised afterwards with the knob's mouse arguments.
                        StrockState = StrockState == StrockState.Open ? StrockState.Close : StrockState.Open;
                        OnStrockStateChanged(e);
                    };
                }
                return _strockButton;
            }
        }

        [Description("滑块显示模式。(Horizontal:横向；Vertical:纵向)")]
        [Category("BelvoTiaSwitchButton属性")]
        private Orientation _orientation = new Orientation();
        public Orientation Orientation {
          get { return _orientation; }
   
           set {
                _orientation = value;
                // Switching axis changes which dimension drives the knob size, so the geometry is
                // rebuilt.
                SetRadius();
            }
        }

        private Color _switchViewStrockColor = Color.White;
        [Description("滑块背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockColor
        {
            get { return _switchViewStrockColor; }
            set {
                _switchViewStrockColor = value;
                // Reapplies colours so the change shows at once.
                SetStyle();
            }
        }

        private Color _switchViewStrockHoverColor = Color.White;
        [Description("滑块鼠标移入时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockHoverColor
        {
            get { return _switchViewStrockHoverColor; }
            set
            {
                _switchViewStrockHoverColor = value;
                SetStyle();
            }
        }

        private Color _switchViewStrockPressColor = Color.White;
        [Description("滑块鼠标点击时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockPressColor
        {
            get { return _switchViewStrockPressColor; }
            set
            {
                _switchViewStrockPressColor = value;
                SetStyle();
            }
        }

        /// <summary>
        /// Track colour while open; SetStyle uses it for the base, hover and press colours
        /// together.
        /// </summary>
        private Color _switchViewStrockOpenColor = Color.FromArgb(26, 172, 25);
        [Description("获取和设置打开状态时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockOpenColor
        {
            get { return _switchViewStrockOpenColor; }
            set { _switchViewStrockOpenColor = value;
                SetStyle();
            }
        }

        /// <summary>
        /// Track colour while closed, likewise used for all three host colours.
        /// </summary>
        private Color _switchViewStrockCloseColor = Color.FromArgb(153, 153, 153);
        [Description("获取和设置关闭状态时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockCloseColor
        {
            get { return _switchViewStrockCloseColor; }
            set
            {
                _switchViewStrockCloseColor = value;
                SetStyle();
            }
        }

        /// <summary>
        /// Gap in pixels kept around the knob on every side.
        /// </summary>
        private int _switchViewStrockWidth = 2;
        [Description("获取和设置滑块与控件之间的间隙")]
        [Category("BelvoTiaSwitchButton属性")]
        public int SwitchViewStrockWidth
        {
            get { return _switchViewStrockWidth; }
            set
            {
                _switchViewStrockWidth = value;
                // The gap sets both the knob size and its end positions, so geometry is recomputed
                // rather than only colours.
                SetRadius();
            }
        }

        // 改变圆角
        public void SetRadius()
        {
            // Horizontal: the knob is a square whose side is Height minus two gaps, e.g. Height 30
            // and gap 2 give a 26 by 26 knob at (2, 2) when closed.
            if (Orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                // Corner radius equals the full height, rounding the ends of the track.
                Radius = Height;
                StrockButton.Size = new Size(Height - this.SwitchViewStrockWidth * 2, Height - this.SwitchViewStrockWidth * 2);
                // Radius equal to the knob width makes the square knob round.
                StrockButton.Radius = StrockButton.Width;
                // Places the knob at the end matching the current state without animation, so a
                // resize never leaves it in the middle.
                StrockButton.Location = (StrockState == StrockState.Close) ? new System.Drawing.Point(SwitchViewStrockWidth , SwitchViewStrockWidth) : new Point(this.Width - StrockButton.Width - SwitchViewStrockWidth, SwitchViewStrockWidth);

            }
            else if (Orientation == System.Windows.Forms.Orientation.Vertical)
            {
                // Vertical mirrors the horizontal case with Width as the short side: Width 30 and
                // gap 2 give a 26 by 26 knob, at (2, Height - 28) when open.
                Radius = Width;
                StrockButton.Size = new Size(Width - this.SwitchViewStrockWidth * 2, Width - this.SwitchViewStrockWidth * 2);
                StrockButton.Radius = StrockButton.Width;
                StrockButton.Location = (StrockState == StrockState.Close) ? new System.Drawing.Point(SwitchViewStrockWidth, SwitchViewStrockWidth) : new Point(SwitchViewStrockWidth, this.Height - StrockButton.Height - SwitchViewStrockWidth);
            }

        }

        public void SetStyle()
        {
            // The host's base, press and hover colours are all set to the same state colour, so
            // the track does not change shade on hover or press.
            this.BaseColor = this.PressColor = this.HoverColor = (StrockState == StrockState.Open) ? _switchViewStrockOpenColor : SwitchViewStrockCloseColor;
            // The knob keeps its own three colours no matter which state it is in.
            StrockButton.BaseColor = _switchViewStrockColor;
            StrockButton.HoverColor = _switchViewStrockHoverColor;
            StrockButton.PressColor = _switchViewStrockPressColor;
        }

        [Description("滑块状态改变时触发")]
        public event EventHandler<DuiMouseEventArgs> StrockStateChanged;

        /// <summary>
        /// Only the knob's click handler calls this; assigning StrockState in code changes the
        /// state without raising the event.
        /// </summary>
        protected virtual void OnStrockStateChanged(DuiMouseEventArgs e)
        {
            if (StrockStateChanged != null)
            {
                // A null check guards against raising the event when no handler is attached.
                StrockStateChanged(this, e);
            }
        }


        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal; the base class then
            // disposes the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
