/*
 * Implements a skinned slider on the DSkin base control. A movable thumb (_track) and a fill
 * element (_trackgress) sit inside the inner DUI container, over a background bar image. Setting
 * Value clamps it into Minimum..Maximum and raises OnValueChanged on a real change; unless a drag
 * is in progress, it also calls SetTractLocation to turn the value into a thumb position and fill
 * length. Clicks and drags work the other way round: they place the thumb from the pointer and
 * convert its position back into Value. Setting TrackStyle or Orientation runs SetStyle, which
 * loads the preset images, then InitializationControl to size the parts, then SetTractLocation to
 * lay them out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using BelvoTia.IHelper;
using BelvoTia.Properties;

namespace BelvoTia.IControl
{
    public partial class BelvoTiaTrackBar : DSkinBaseControl
    {
        /// <summary>
        /// Backing store for Value. The setter keeps it within Minimum..Maximum, but it is not
        /// re-clamped when those bounds change later.
        /// </summary>
        private int _value ;
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                int oldValue = _value;
                _value = value;
                // Clamping happens after the value is stored: with Minimum 0 and Maximum 100,
                // setting 150 stores 100 and setting -5 stores 0.
                if (_value > Maximum)
                {
                    _value = Maximum;
                }
                if (_value < Minimum)
                {
                    _value = Minimum;
                }
                // The event fires only when the clamped result differs from the previous value, so
                // setting 150 twice in a row raises it at most once.
                if (oldValue != _value)
                {
                    if (OnValueChanged != null)
                    {
                        OnValueChanged.Invoke(this, new EventArgs());
                    }
                }
                // During a drag the mouse handlers place the thumb themselves; re-deriving its
                // location from the truncated integer Value here would snap it away from the
                // pointer. Outside a drag, the layout is refreshed even when the value did not
                // change.
                if (!isDownMove)
                {
                    SetTractLocation();
                }
            }
        }
        /// <summary>
        /// Maps Value to pixels along the free travel, which is the control length minus both
        /// margins minus the thumb's own size, so the thumb stays inside the margins at both ends.
        /// </summary>
        public void SetTractLocation()
        {
            if (Orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                // Example: Minimum 0, Maximum 100, Value 50, Width 200, zero margins and thumb
                // width 20 give 50/100*180 = 90, so the thumb sits at X 90, centred vertically.
                _track.Location = new Point((int)((Value - Minimum) * 1.0 / (Maximum - Minimum) * (this.Width - TrackgressMargin.Left - TrackgressMargin.Right - _track.Width) + TrackgressMargin.Left), this.Height / 2 - _track.Height / 2);
                // The fill reaches the thumb's centre: 90 + 20/2 = 100 pixels in the example
                // above.
                _trackgress.Width = _track.Location.X + _track.Width / 2;
                _trackgress.Location = new Point(TrackgressMargin.Left, TrackgressMargin.Top);
            }
            else
            {
                // Vertically the value grows upward, so the offset is subtracted from the bottom.
                // Example: Height 200, zero margins, thumb height 20 and Value 25 of 0..100 give
                // 0.25*180 + 0.5 = 45.5, truncated to 45, so Y = 200 - 20 - 45 = 135.
                _track.Location = new Point(this.Width / 2 - _track.Width / 2, this.Height - TrackgressMargin.Bottom - _track.Height - (int)((Value - Minimum) * 1.0 / (Maximum - Minimum) * (this.Height - TrackgressMargin.Top - TrackgressMargin.Bottom - _track.Height) + 0.5));
                // The fill runs from the thumb's centre to the bottom edge: 200 - 135 - 10 = 55 in
                // the example above.
                _trackgress.Height = this.Height - _track.Location.Y - _track.Height / 2;
                // Anchored to the bottom margin so that the fill grows upward as its height
                // increases.
                _trackgress.Location = new Point(TrackgressMargin.Left,this.Height - TrackgressMargin.Bottom - _trackgress.Height);
            }
        }
        /// <summary>
        /// Changing Minimum or Maximum neither re-clamps Value nor moves the thumb; set Value or
        /// call SetTractLocation afterwards to apply the new range.
        /// </summary>
        public int Minimum { get; set; }

        public int Maximum { get; set; } = 100;
        /// <summary>
        /// Thumb element; InitializationControl gives it the size of its background image.
        /// </summary>
        private DuiBaseControl _track = new DuiBaseControl();
        /// <summary>
        /// Fill element drawn from the start of the bar up to the thumb's centre. Its thickness
        /// comes from its own image, and its length from SetTractLocation and the mouse handlers.
        /// </summary>
        private DuiBaseControl _trackgress = new DuiBaseControl();

        private Padding _trackgressMargin = new Padding(0);
        /// <summary>
        /// Insets of the travel and fill from the control edges. Assigning it only stores the
        /// value, so SetStyle overwrites it for each preset and a manual change takes effect at the
        /// next layout.
        /// </summary>
        public Padding TrackgressMargin
        {
            get
            {
                return _trackgressMargin;
            }
            set
            {
                _trackgressMargin = value;
            }
        }

        private Orientation _orientation;
        /// <summary>
        /// Changing orientation reruns SetStyle, so the preset images are reloaded (rotated when
        /// vertical) and the parts are resized and laid out again.
        /// </summary>
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                _orientation = value;
                SetStyle();
            }
        }

        public BelvoTiaTrackBar()
        {
            InitializeComponent();
            this.SudokuDrawBackImage = true;
            // Locks both inner elements against moving, selecting and resizing at design time, so
            // their layout comes only from this class.
            _track.DesignModeCanMove = false;
            _track.DesignModeCanSelect = false;
            _track.DesignModeCanResize = false;
            _trackgress.DesignModeCanMove = false;
            _trackgress.DesignModeCanSelect = false;
            _trackgress.DesignModeCanResize = false;
            this._trackgress.SudokuDrawBackImage = true;
            _track.BackgroundImageLayout = ImageLayout.Center;
            // Thumb press, move and release drive dragging, while a click on the control jumps the
            // thumb to the click point.
            this._track.MouseDown += new EventHandler<DuiMouseEventArgs>(_track_MouseDown);
            this._track.MouseMove += new EventHandler<DuiMouseEventArgs>(_track_MouseMove);
            this._track.MouseUp += new EventHandler<DuiMouseEventArgs>(_track_MouseUp);
            InnerDuiControl.Controls.Add(_trackgress);
            InnerDuiControl.Controls.Add(_track);
            this.MouseClick += BelvoTiaTrackBar_MouseClick;
            // On resize the thumb is laid out again, then the cross dimension is forced to the
            // larger of the thumb and the background image. Assigning Height or Width inside this
            // handler raises SizeChanged again, and that second call finds the size already
            // settled.
            this.SizeChanged += new EventHandler((object a, EventArgs b) =>
                {
                    SetTractLocation();
                    if (Orientation == System.Windows.Forms.Orientation.Horizontal)
                    {
                        if (BackgroundImage != null)
                        {
                            this.Height = _track.Height > this.BackgroundImage.Height ? _track.Height : this.BackgroundImage.Height;
                        }
                    }
                    else
                    {
                        if (BackgroundImage != null)
                        {
                            this.Width = _track.Width > this.BackgroundImage.Width ? _track.Width : this.BackgroundImage.Width;
                        }
                    }
                });
        }

        private void BelvoTiaTrackBar_MouseClick(object sender, MouseEventArgs e)
        {
            if (Orientation == System.Windows.Forms.Orientation.Horizontal)
            {
                // Centres the thumb on the click point, then clamps it to the travel. Example:
                // Width 200, zero margins and thumb width 20 with a click at X 100 give Left 90.
                _track.Left = e.X - _track.Width / 2;
                if (_track.Left < TrackgressMargin.Left)
                {
                    _track.Left = TrackgressMargin.Left;
                }
                if (_track.Left > this.Width - TrackgressMargin.Right - _track.Width)
                {
                    _track.Left = this.Width - TrackgressMargin.Right - _track.Width;
                }
                // Inverse of SetTractLocation: 90/180*100 = 50 in the example. When no drag flag
                // is set, the Value setter then lays the thumb out again from the truncated Value.
                Value = (int)((_track.Left - TrackgressMargin.Left) * 1.0 / (this.Width - TrackgressMargin.Left - TrackgressMargin.Right - _track.Width) * (Maximum - Minimum) + Minimum);
                _trackgress.Width = _track.Location.X + _track.Width / 2;
                _trackgress.Location = new Point(TrackgressMargin.Left, TrackgressMargin.Top);
            }
            else
            {
                _track.Top = e.Y - _track.Height / 2;
                if (_track.Top < TrackgressMargin.Top)
                {
                    _track.Top = TrackgressMargin.Top;
                }
                // The lower clamp here allows one pixel beyond the bottom limit that
                // SetTractLocation uses.
                if (_track.Top > this.Height - TrackgressMargin.Bottom - _track.Height+1)
                {
                    _track.Top = this.Height - TrackgressMargin.Bottom - _track.Height + 1;
                }
                // Measures the thumb's rise from the bottom of the travel; the 0.5 matches the 0.5
                // added in SetTractLocation, so a thumb placed there maps back to the same value.
                // Example: Top 135 with the earlier sizes gives 45.5/180*100 = 25.27, truncated to
                // 25.
                Value = (int)((this.Height - TrackgressMargin.Bottom - _track.Height - _track.Top + 0.5) / (this.Height - TrackgressMargin.Top - TrackgressMargin.Bottom - _track.Height) * (Maximum - Minimum) + Minimum);
                _trackgress.Height = this.Height - _track.Location.Y - _track.Height / 2;
                _trackgress.Location = new Point(TrackgressMargin.Left, this.Height - TrackgressMargin.Bottom - _trackgress.Height);
            }
        }

        void _track_MouseUp(object sender, DuiMouseEventArgs e)
        {
            // Ends the drag, so later Value assignments move the thumb again.
            isDownMove = false;
        }
        void _track_MouseMove(object sender, DuiMouseEventArgs e)
        {
            // Dragging needs only a held left button; isDownMove is not checked here.
            if (e.Button == MouseButtons.Left)
            {
                if (Orientation == System.Windows.Forms.Orientation.Horizontal)
                {
                    // Shifts the thumb by the pointer's distance from the point recorded on press,
                    // then clamps it and converts it to Value with the same formula the click
                    // handler uses.
                    _track.Left += (e.X - ax);
                    if (_track.Left < TrackgressMargin.Left)
                    {
                        _track.Left = TrackgressMargin.Left;
                    }
                    if (_track.Left > this.Width - TrackgressMargin.Right - _track.Width)
                    {
                        _track.Left = this.Width - TrackgressMargin.Right - _track.Width;
                    }
                    Value = (int)((_track.Left - TrackgressMargin.Left) * 1.0 / (this.Width - TrackgressMargin.Left - TrackgressMargin.Right - _track.Width) * (Maximum - Minimum) + Minimum);
                    _trackgress.Width = _track.Location.X + _track.Width / 2;
                    _trackgress.Location = new Point(TrackgressMargin.Left, TrackgressMargin.Top);
                }
                else
                {
                    // The vertical drag mirrors the horizontal one, with the same one-pixel lower
                    // clamp and the same rounding as the click handler.
                    _track.Top += (e.Y - ay);
                    if (_track.Top < TrackgressMargin.Top)
                    {
                        _track.Top = TrackgressMargin.Top;
                    }
                    if (_track.Top > this.Height - TrackgressMargin.Bottom - _track.Height + 1)
                    {
                        _track.Top = this.Height - TrackgressMargin.Bottom - _track.Height + 1;
                    }
                    Value = (int)((this.Height - TrackgressMargin.Bottom - _track.Height - _track.Top + 0.5) / (this.Height - TrackgressMargin.Top - TrackgressMargin.Bottom - _track.Height) * (Maximum - Minimum) + Minimum);
                    _trackgress.Height = this.Height - _track.Location.Y - _track.Height / 2;
                    _trackgress.Location = new Point(TrackgressMargin.Left, this.Height - TrackgressMargin.Bottom - _trackgress.Height);
                }
            }
        }
        /// <summary>
        /// True between thumb press and release; while set, the Value setter skips its layout call.
        /// </summary>
        private bool isDownMove = false;
        /// <summary>
        /// Pointer position at press, used as the reference point for drag offsets.
        /// </summary>
        private int ax=0, ay = 0;
        void _track_MouseDown(object sender, DuiMouseEventArgs e)
        {
            isDownMove = true;
            ax = e.X;
            ay = e.Y;
        }

        private TrackStyleEnum _trackStyle = TrackStyleEnum.Style1;
        /// <summary>
        /// Setting this reruns SetStyle; with Customer, whatever images are already assigned are
        /// kept.
        /// </summary>
        public TrackStyleEnum TrackStyle
        {
            get
            {
                return _trackStyle;
            }
            set
            {
                _trackStyle = value;
                SetStyle();
            }
        }
        public void SetStyle()
        {
            // Each preset sets the margins, the thumb, fill and bar images and, except in Style1,
            // the fill's SudokuPartitionWidth, rotating the images for vertical orientation. The
            // paddings swap their horizontal and vertical sides to match the rotation.
            switch (TrackStyle)
            {
                case TrackStyleEnum.Style1:
                    {
                        this.TrackgressMargin = new Padding(0);
                        // Style1 rotates its images by 270 degrees, whereas the other presets
                        // rotate by 90.
                        _track.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.track1 : BitMapHelper.ImageRotation(Resources.track1, 270);
                        _trackgress.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackgress1 : BitMapHelper.ImageRotation(Resources.trackgress1, 270);
                        this.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackbar1 : BitMapHelper.ImageRotation(Resources.trackbar1, 270);
                    }
                    break;
                case TrackStyleEnum.Style2:
                    {
                        this.TrackgressMargin = Orientation == System.Windows.Forms.Orientation.Horizontal ? new Padding(7, 8, 7, 8) : new Padding(8, 7, 8, 7);
                        this._trackgress.SudokuPartitionWidth = new System.Windows.Forms.Padding(8, 8, 8, 8);
                        _track.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.track2 : BitMapHelper.ImageRotation(Resources.track2, 90);
                        _trackgress.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackgress2 : BitMapHelper.ImageRotation(Resources.trackgress2, 90);
                        this.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackbar2 : BitMapHelper.ImageRotation(Resources.trackbar2, 90);
                    }
                    break;
                case TrackStyleEnum.Style3:
                    {
                        this.TrackgressMargin = Orientation == System.Windows.Forms.Orientation.Horizontal ? new Padding(7, 8, 7, 8) : new Padding(8, 7, 8, 7);
                        this._trackgress.SudokuPartitionWidth = Orientation == System.Windows.Forms.Orientation.Horizontal ? new Padding(4, 12, 4, 12) : new Padding(12, 4, 12, 4);
                        // Style3 and Style4 use the same thumb image in both orientations.
                        _track.BackgroundImage = Resources.track3;
                        _trackgress.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackgress2 : BitMapHelper.ImageRotation(Resources.trackgress2, 90);
                        this.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackbar3 : BitMapHelper.ImageRotation(Resources.trackbar3, 90);
                    }
                    break;
                case TrackStyleEnum.Style4:
                    {
                        this.TrackgressMargin = new Padding(0);
                        this._trackgress.SudokuPartitionWidth = Orientation == System.Windows.Forms.Orientation.Horizontal?new Padding(5,12,5,12):new Padding(12,5,12,5);
                        _track.BackgroundImage = Resources.track4;
                        _trackgress.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackgress4 : BitMapHelper.ImageRotation(Resources.trackgress4, 90);
                        this.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackbar4 : BitMapHelper.ImageRotation(Resources.trackbar4, 90);
                    }
                    break;
                case TrackStyleEnum.Style5:
                    {
                        this.TrackgressMargin = new Padding(0);
                        this._trackgress.SudokuPartitionWidth = Orientation == System.Windows.Forms.Orientation.Horizontal ? new Padding(6, 12, 6, 12) : new Padding(12, 6, 12, 6);
                        _track.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.track5 : BitMapHelper.ImageRotation(Resources.track5, 90);
                        _trackgress.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackgress5 : BitMapHelper.ImageRotation(Resources.trackgress5, 90);
                        this.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackbar5 : BitMapHelper.ImageRotation(Resources.trackbar5, 90);
                    }
                    break;
                case TrackStyleEnum.Style6:
                    {
                        this.TrackgressMargin = new Padding(0);
                        this._trackgress.SudokuPartitionWidth = Orientation == System.Windows.Forms.Orientation.Horizontal ? new Padding(6, 11, 6, 11) : new Padding(11, 6, 11, 6);
                        _track.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.track6 : BitMapHelper.ImageRotation(Resources.track6, 90);
                        _trackgress.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackgress6 : BitMapHelper.ImageRotation(Resources.trackgress6, 90);
                        this.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackbar6 : BitMapHelper.ImageRotation(Resources.trackbar6, 90);
                    }
                    break;
                case TrackStyleEnum.Style7:
                    {
                        this.TrackgressMargin = new Padding(0);
                        this._trackgress.SudokuPartitionWidth = Orientation == System.Windows.Forms.Orientation.Horizontal ? new Padding(5, 7, 5, 7) : new Padding(7, 5, 7, 5);
                        _track.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.track7 : BitMapHelper.ImageRotation(Resources.track7, 90);
                        _trackgress.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackgress7 : BitMapHelper.ImageRotation(Resources.trackgress7, 90);
                        this.BackgroundImage = Orientation == System.Windows.Forms.Orientation.Horizontal ? Resources.trackbar7 : BitMapHelper.ImageRotation(Resources.trackbar7, 90);
                    }
                    break;
                // Customer and unlisted values change no images, so every part must already have a
                // background image before the sizing below runs.
                case TrackStyleEnum.Customer:break;
                default:break;
            }
            // Sizing must come before layout, because SetTractLocation uses the thumb size that
            // InitializationControl assigns.
            InitializationControl();
            SetTractLocation();
        }
        public void InitializationControl()
        {
            if (Orientation == System.Windows.Forms.Orientation.Horizontal)
            {
               this._track.Size = this._track.BackgroundImage.Size;
                // Splits the bar image near its middle; for example, a 200x20 image gives
                // Padding(95, 8, 98, 9).
                this.SudokuPartitionWidth = new Padding(this.BackgroundImage.Width / 2 - 5, this.BackgroundImage.Height / 2 - 2, this.BackgroundImage.Width / 2 - 2, this.BackgroundImage.Height / 2 - 1);
                // The control takes the height of the taller of the thumb and the bar image, so
                // the thumb stays fully visible.
                this.Height = _track.Height > this.BackgroundImage.Height ? _track.Height : this.BackgroundImage.Height;

                this._trackgress.Height = _trackgress.BackgroundImage.Height;
                // Centres the fill vertically; the next SetTractLocation call moves it to
                // TrackgressMargin.Top.
                this._trackgress.Location = new Point(TrackgressMargin.Left, this.Height / 2 - _trackgress.Height / 2);
            }
            else if (Orientation == System.Windows.Forms.Orientation.Vertical )
            {
                this._track.Size = this._track.BackgroundImage.Size;
                // Vertical example: a 20x200 image gives Padding(10, 95, 9, 95).
                this.SudokuPartitionWidth = new Padding(this.BackgroundImage.Width / 2, this.BackgroundImage.Height / 2 - 5, this.BackgroundImage.Width / 2 - 1, this.BackgroundImage.Height / 2 - 5);
                this.Width = _track.Width > this.BackgroundImage.Width ? _track.Width : this.BackgroundImage.Width;

                this._trackgress.Width = _trackgress.BackgroundImage.Width;
                // Centres the fill horizontally; the next SetTractLocation call moves it to
                // TrackgressMargin.Left and places it against the bottom margin.
                this._trackgress.Location = new Point(this.Width / 2 - _trackgress.Width / 2, TrackgressMargin.Top);
            }
        }
        /// <summary>
        /// Raised by the Value setter only when the clamped value actually changes, whether the
        /// change comes from code, a click or a drag.
        /// </summary>
        public event EventHandler<EventArgs> OnValueChanged;
    }
}
