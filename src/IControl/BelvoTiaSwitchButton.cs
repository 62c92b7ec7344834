/*
 * Implements a pill-shaped on/off switch in which a round DuiButton knob sits inside the button's
 * inner DUI control and moves between the two ends of the track. A mouse click on the switch, a
 * click on the knob or the Enter key each flip StrockState and then raise StrockStateChanged. The
 * StrockState setter moves the knob, either at once or as an animation, and then calls SetStyle to
 * recolour the track. SetRadius sizes the knob from the control's short side and the gap, and
 * places it at the end that matches the state. It runs on construction, on resize and when
 * Orientation or the gap changes. Every colour setter calls SetStyle.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 滑块状态
    /// </summary>
    public enum StrockState
    {
        Open = 1,
        Close = 2
    }

    /// <summary>
    /// 滑动开关按钮
    /// </summary>
    public class BelvoTiaSwitchButton : DSkinButton
    {
        #region 字段及属性

        /// <summary>
        /// Only read in the StrockState setter, and only while DesignMode is true.
        /// </summary>
        private bool _designAnimotion;
        /// <summary>
        /// 设置和获取设计模式下开启动画预览
        /// </summary>
        [Description("设置和获取设计模式下开启动画预览"),
        Category("BelvoTiaSwitchButton属性")]
        public bool DesignAnimotion
        {
            get { return _designAnimotion; }
            set { _designAnimotion = value; }
        }

        /// <summary>
        /// Starts as Close, so the constructor's SetRadius call places the knob at the start edge.
        /// </summary>
        StrockState _strockState = StrockState.Close;
        /// <summary>
        /// 设置和获取按钮状态（Open或Close）
        /// </summary>
        [Description("设置和获取按钮状态（Open或Close）"),
        Category("BelvoTiaSwitchButton属性")]
        public StrockState StrockState
        {
            get
            {
                return _strockState;
            }
            set
            {
                // In design mode with animation preview off, the knob is placed at once; otherwise
                // it slides. Either way SetStyle then gives the track the new state's colour.
                _strockState = value;
                if (_strockState == StrockState.Open)
                {
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        // Target for Open is the far edge less the knob and the gap. For example,
                        // Width 60, Height 30 and gap 2 give a 26 px knob and left = 60 − 26 − 2 =
                        // 32.
                        int left = this.Width - this.StrockButton.Width - this.SwitchViewStrockWidth;
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            this.StrockButton.Left = left;
                        }
                        else
                        {
                            // DoEffect is passed the current and target Left, StrockSpeed and the
                            // property name "Left", with an empty callback.
                            this.StrockButton.DoEffect<DuiButton>(this.StrockButton.Left, left, this.StrockSpeed, "Left", a => { });
                        }
                    }
                    else if (this.Orientation == Orientation.Vertical)
                    {
                        // Same calculation as the horizontal case, along the height.
                        int top = this.Height - this.StrockButton.Height - this.SwitchViewStrockWidth;
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            this.StrockButton.Top = top;
                        }
                        else
                        {
                            this.StrockButton.DoEffect<DuiButton>(this.StrockButton.Top, top, this.StrockSpeed, "Top", a => { });
                        }
                    }
                }
                else if (_strockState == StrockState.Close)
                {
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        // Target for Close is the start edge offset by the gap.
                        int left = this.SwitchViewStrockWidth;
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            this.StrockButton.Left = left;
                        }
                        else
                        {
                            this.StrockButton.DoEffect<DuiButton>(this.StrockButton.Left, left, this.StrockSpeed, "Left", a => { });
                        }
                    }
                    else if (this.Orientation == Orientation.Vertical)
                    {
                        int top = this.SwitchViewStrockWidth;
                        if (base.DesignMode && !DesignAnimotion)
                        {
                            this.StrockButton.Top = top;
                        }
                        else
                        {
                            this.StrockButton.DoEffect<DuiButton>(this.StrockButton.Top, top, this.StrockSpeed, "Top", a => { });
                        }
                    }
                }
                // Reached after every move, and when the orientation is neither Horizontal nor
                // Vertical.
                this.SetStyle();
            }
        }

        /// <summary>
        /// Passed straight to DoEffect as the animation duration; the setter does not check the
        /// value.
        /// </summary>
        private int _strockSpeed = 200;
        /// <summary>
        /// 设置和获取滑块滑动的速度。(单位毫秒，如200，滑块将在200毫秒内完成动画，数值越小动画越快)
        /// </summary>
        [Description("设置和获取滑块滑动的速度。(单位毫秒，如200，滑块将在200毫秒内完成动画，数值越小动画越快)"),
        Category("BelvoTiaSwitchButton属性")]
        public int StrockSpeed
        {
            get { return _strockSpeed; }
            set { _strockSpeed = value; }
        }

        private DuiButton _strockButton;
        /// <summary>
        /// 滑块按钮
        /// </summary>
        [Description("滑块按钮")]
        [Browsable(false)]
        [Category("BelvoTiaSwitchButton属性")]
        public DuiButton StrockButton
        {
            get
            {
                // The knob is created on first access and again whenever the cached one has been
                // disposed. The constructor reads this property before SetRadius and SetStyle, so
                // those calls always find a knob.
                if (this._strockButton == null || this._strockButton.IsDisposed)
                {
                    this._strockButton = new DuiButton();
                    this._strockButton.Text = "";
                    this._strockButton.Enabled = false;
                    this._strockButton.MouseEventBubble = true;
                    this._strockButton.IsPureColor = true;
                    // SetStyle later overwrites the knob's base, hover and press colours from the
                    // three knob colour fields.
                    this._strockButton.BaseColor = this.SwitchViewStrockColor;
                    this._strockButton.DesignModeCanMove = false;
                    this._strockButton.DesignModeCanSelect = false;
                    this._strockButton.DesignModeCanResize = false;
                    this._strockButton.ButtonBorderColor = Color.Transparent;
                    this._strockButton.MouseClick += (s, e) =>
                        {
                            // Clicking the knob toggles the state the same way a click on the
                            // switch does, but the event receives the knob's own mouse arguments.
                            this.StrockState = this.StrockState == StrockState.Open ? StrockState.Close : StrockState.Open;
                            OnStrockStateChanged(e);
                        };
                }
                return this._strockButton;
            }
        }

        [Description("滑块显示模式。(Horizontal:横向；Vertical:纵向)")]
        [Category("BelvoTiaSwitchButton属性")]
        Orientation _orientation;
        /// <summary>
        /// Defaults to Horizontal, the enum's zero value. Setting it calls SetRadius because the
        /// knob's size and position depend on which side is shorter.
        /// </summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; this.SetRadius(); }
        }

        #region 样式设置

        /// <summary>
        /// Each colour setter calls SetStyle so the change is drawn at once.
        /// </summary>
        private Color _switchViewStrockColor = Color.White;
        /// <summary>
        /// 滑块背景色
        /// </summary>
        [Description("滑块背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockColor
        {
            get { return _switchViewStrockColor; }
            set { _switchViewStrockColor = value; this.SetStyle(); }
        }
        private Color _switchViewStrockHoverColor = Color.White;
        /// <summary>
        /// 滑块鼠标移入时的背景色
        /// </summary>
        [Description("滑块鼠标移入时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockHoverColor
        {
            get { return _switchViewStrockHoverColor; }
            set { _switchViewStrockHoverColor = value; this.SetStyle(); }
        }
        private Color _switchViewStrockPressColor = Color.White;
        /// <summary>
        /// 滑块鼠标点击时的背景色
        /// </summary>
        [Description("滑块鼠标点击时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockPressColor
        {
            get { return _switchViewStrockPressColor; }
            set { _switchViewStrockPressColor = value; this.SetStyle(); }
        }
        /// <summary>
        /// Track colour while Open, applied by SetStyle to the base, hover and press colours alike.
        /// </summary>
        private Color _switchViewStrockOpenColor = Color.FromArgb(26, 172, 25);
        /// <summary>
        /// 获取和设置打开状态时的背景色
        /// </summary>
        [Description("获取和设置打开状态时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockOpenColor
        {
            get { return _switchViewStrockOpenColor; }
            set { _switchViewStrockOpenColor = value; this.SetStyle(); }
        }
        /// <summary>
        /// Track colour while Close, applied by SetStyle in the same way as the open colour.
        /// </summary>
        private Color _switchViewStrockCloseColor = Color.FromArgb(153, 153, 153);
        /// <summary>
        /// 获取和设置关闭状态时的背景色
        /// </summary>
        [Description("获取和设置关闭状态时的背景色")]
        [Category("BelvoTiaSwitchButton属性")]
        public Color SwitchViewStrockCloseColor
        {
            get { return _switchViewStrockCloseColor; }
            set { _switchViewStrockCloseColor = value; this.SetStyle(); }
        }
        /// <summary>
        /// The gap is kept on every side of the knob. The setter calls SetRadius because the knob's
        /// size is the short side minus twice this value.
        /// </summary>
        private int _switchViewStrockWidth = 2;
        /// <summary>
        /// 获取和设置滑块与控件之间的间隙
        /// </summary>
        [Description("获取和设置滑块与控件之间的间隙")]
        [Category("BelvoTiaSwitchButton属性")]
        public int SwitchViewStrockWidth
        {
            get { return _switchViewStrockWidth; }
            set { _switchViewStrockWidth = value; this.SetRadius(); }
        }

        #endregion

        /// <summary>
        /// 滑块状态改变时触发
        /// </summary>
        [Description("滑块状态改变时触发")]
        public event EventHandler<DuiMouseEventArgs> StrockStateChanged;

        /// <summary>
        /// Every toggle path calls this after the new StrockState has been assigned, so handlers
        /// read the new state.
        /// </summary>
        protected virtual void OnStrockStateChanged(DuiMouseEventArgs e)
        {
            if (StrockStateChanged != null)
                StrockStateChanged(this, e);
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// The knob must be added to InnerDuiControl before SetRadius and SetStyle, which size and
        /// colour it.
        /// </summary>
        public BelvoTiaSwitchButton()
        {
            InitializeComponent();
            this.IsPureColor = true;
            this.Text = "";
            this.ButtonBorderColor = Color.Transparent;
            this.InnerDuiControl.Controls.Add(this.StrockButton);
            this.SetRadius();
            this.SetStyle();
            // The Enter-key toggle listens on the switch itself: the knob is disabled and gets no keys.
            this.KeyPress += BelvoTiaSwitchButton_KeyPress;
            // Re-running SetRadius on each resize keeps the knob round and pinned to the correct
            // end.
            this.SizeChanged += (a, b) =>
            {
                this.SetRadius();
            };
            this.MouseClick += (s, e) =>
            {
                this.StrockState = this.StrockState == StrockState.Open ? StrockState.Close : StrockState.Open;
                // Wraps the WinForms mouse data in DuiMouseEventArgs together with the knob, so
                // this path and the knob-click path hand handlers the same argument type.
                OnStrockStateChanged(new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, true, this.StrockButton));
            };
        }

        private void BelvoTiaSwitchButton_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return that Enter produces. The event then gets a
            // made-up single left click at (0, 0).
            if (e.KeyChar == 13)
            {
                this.StrockState = this.StrockState == StrockState.Open ? StrockState.Close : StrockState.Open;
                OnStrockStateChanged(new DuiMouseEventArgs(MouseButtons.Left, 1, 0, 0, 1, true, this.StrockButton));
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Makes the track's corner radius equal to its short side so the ends are round, and makes
        /// the knob a circle of that side minus twice the gap. For example, Height 30 and gap 2
        /// give a 26×26 knob with radius 26. The knob is placed directly, without animation. If the
        /// orientation is neither Horizontal nor Vertical, nothing changes.
        /// </summary>
        public void SetRadius()
        {
            if (this.Orientation == Orientation.Horizontal)
            {
                this.Radius = this.Height;
                this.StrockButton.Size = new Size(this.Height - this.SwitchViewStrockWidth * 2, this.Height - this.SwitchViewStrockWidth * 2);
                this.StrockButton.Radius = this.StrockButton.Width;
                this.StrockButton.Location = (this.StrockState == StrockState.Close) ? new Point(this.SwitchViewStrockWidth, this.SwitchViewStrockWidth) : new Point(this.Width - this.StrockButton.Width - this.SwitchViewStrockWidth, this.SwitchViewStrockWidth);
            }
            else if (this.Orientation == Orientation.Vertical)
            {
                this.Radius = this.Width;
                this.StrockButton.Size = new Size(this.Width - this.SwitchViewStrockWidth * 2, this.Width - this.SwitchViewStrockWidth * 2);
                this.StrockButton.Radius = this.StrockButton.Width;
                this.StrockButton.Location = (this.StrockState == StrockState.Close) ? new Point(this.SwitchViewStrockWidth, this.SwitchViewStrockWidth) : new Point(this.SwitchViewStrockWidth, this.Height - this.StrockButton.Height - this.SwitchViewStrockWidth);
            }
        }
        /// <summary>
        /// The track's base, hover and press colours are all set to one value, so the track does
        /// not change colour under the mouse; only the state changes it. Invalidate triggers a
        /// repaint with the new colours.
        /// </summary>
        public void SetStyle()
        {
            this.PressColor = this.HoverColor = this.BaseColor = this.StrockState == StrockState.Open ? this.SwitchViewStrockOpenColor : this.SwitchViewStrockCloseColor;
            this.StrockButton.BaseColor = this._switchViewStrockColor;
            this.StrockButton.HoverColor = this._switchViewStrockHoverColor;
            this.StrockButton.PressColor = this._switchViewStrockPressColor;
            this.Invalidate();
        }

        #endregion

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
            // Disposes the designer container when disposing is true, before base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设计器

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion
    }
}
