/*
 * Implements a skinned form that hosts a dock panel and lets the user drag that content out and
 * dock it again. Mouse-down records the press offset and a held flag. Mouse-move either moves the
 * floating form or, when the form sits inside a parent control, replaces itself with a new
 * floating copy that carries the same content and continues the drag. Mouse-up hands the content
 * to the owning dock panel through AddMidForm. Opacity fades toward 0.3 while dragging and back to
 * 1 after release, and each fade stops early when the held flag changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DSkin;
using DSkin.Forms;
using System.Runtime.InteropServices;

namespace BelvoTia.IControl.DockControl
{
    /// <summary>
    /// 鍩虹Form锛屽悎骞惰鍙犳椂绐楀彛鏄剧ず鐨勫熀纭€Form绫伙紝鍖呭惈涓€涓狪DSkinDockPanel鐢ㄤ簬瀹夋斁鐢ㄦ埛鎺т欢
    /// </summary>
    public class FrmDockContentBase : DSkin.Forms.DSkinForm
    {
        [DllImport("user32.dll")]
        public static extern uint SetWindowLong(IntPtr h, int n, uint x);//浣跨獥浣撲笉鏄剧ず

        /// <summary>
        /// Used when a floating copy is made during a drag, so the copy reports to the same owning
        /// dock panel.
        /// </summary>
        public FrmDockContentBase(BelvoTiaDockPanel parentDockPanel)
        {
            this.InitializeComponent();
            this.ParentDockPanel = parentDockPanel;
        }
        public FrmDockContentBase():base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 鎵€灞炵殑IDSkinDockPanel
        /// </summary>
        public BelvoTiaDockPanel ParentDockPanel;

        private BelvoTiaDockPanel _contentDockPanel;
        public BelvoTiaDockPanel ContentDockPanel
        {
            get { return _contentDockPanel; }
            set
            {
                // A null value is only stored, while a non-null value clears every other child
                // control and fills the form.
                _contentDockPanel = value;
                if (_contentDockPanel != null)
                {
                    this.Controls.Clear();
                    this.Controls.Add(_contentDockPanel);
                    _contentDockPanel.Dock = DockStyle.Fill;
                }
            }
        }

        private Point _mouseOff;//榧犳爣鍋忕Щ閲忥紝娑夊強鍒拌嫢骞蹭釜闄勪笘鍙橀噺
        private bool _isMove = false;//涓€涓棬妗㈢敤鏉ユ弿杩癋orm鏄惁姝ｅ湪绉诲姩
        private bool _leftFlag;
        public void FrmDockContentBase_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The offset is stored negated so adding it to a cursor point gives the form
                // origin, e.g. a press at client (10,20) with the cursor at screen (500,300) puts
                // the form at (490,280).
                _mouseOff = new Point(-e.X, -e.Y); _leftFlag = true;
            }
        }
        /// <summary>
        /// 涓昏涓嶈兘澶嶇敤 FrmDockContentBase 宸茬粡瀹炵幇鐨勯€昏緫
        /// </summary>
        public void FrmDockContentBase_MouseMove(object sender, MouseEventArgs e)
        {
            #region 鐩墠绐楀彛鍦ㄦ枃妗ｉ噷锛岀被浼煎湪瀹¤ / 鍖欏悕,涓嶅簲璇ュ疄渚嬪寲
            if (_leftFlag)
            {
                if (this.Parent == null)
                {//绌洪棽绐楀彛
                    ParentDockPanel.IsContainPoint(Control.MousePosition);
                    Point p = Control.MousePosition;
                    // The form moves with the cursor while keeping the press offset.
                    p.Offset(_mouseOff.X, _mouseOff.Y);
                    this.Location = p;
                    // _isMove keeps one fade running per drag, and mouse-up resets it.
                    if (_isMove == false)
                    {
                        _isMove = true;
                        this.DoEffect(() =>
                        {
                            if (_leftFlag == false)
                                return false;
                            // Each step lowers Opacity by 0.05 and returns true, and it returns
                            // false once the button is released or 0.3 is reached.
                            if (this.Opacity > 0.3)
                            {
                                this.Opacity -= 0.05;
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        });
                    }
                }
                else
                {
                    ParentDockPanel.IsContainPoint(Control.MousePosition);
                    this.Dock = DockStyle.None;
                    // Location is in parent coordinates, so adding e and the negated press offset
                    // moves by the cursor delta, e.g. a press at (10,20) and a move to (15,22)
                    // shift the form by (5,2).
                    Point p = new Point(this.Location.X + e.X, this.Location.Y + e.Y);
                    p.Offset(_mouseOff.X, _mouseOff.Y);
                    this.Location = p;
                    if (_isMove == false)
                    {
                        _isMove = true;
                        this.DoEffect(() =>
                        {
                            if (_leftFlag == false)
                                return false;
                            if (this.Opacity > 0.3)
                            {
                                this.Opacity -= 0.05;
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        });
                        if (this.Parent != null)
                        {
                            //灏哄湴涓哄浜庨鍋囪姒傛嚍鍋歠orm鏄垚绔嬬殑
                            FrmDockContentBase moveForm = new FrmDockContentBase(this.ParentDockPanel)
                            {
                                ContentDockPanel = ContentDockPanel
                            };////new浜嗕笓闂ㄧ敤浜庨潬杈规椂锛屾憚绌虹獥鍙ｄ娇鐢ㄧ殑FrmDockContentBase鍩虹绫绘墍浠ワ紝鑰岃crtl + c鐨勪笉鏄痵elf锛岋紝鍙戠幇闂锛屾槸鍥犱负杩欎釜鎽勭┖绐楀彛涓€鐩磋浠嶆垚楹掗箒浼犺嚜宸辩殑锛屼絾瀵硅崳绋垮疄杩涜浜嗗娆￠Ц璁★紝閮藉湪娆插畯鑰岀涔嬨€€
                            // The screen cursor minus the client point keeps the cursor at the
                            // same spot on the new form, and StartPosition Manual makes this
                            // Location take effect.
                            moveForm.Location = new Point(Control.MousePosition.X - e.X, Control.MousePosition.Y - e.Y);
                            moveForm.ShowShadow = true;
                            // Adding ContentDockPanel to moveForm has already taken it out of this
                            // form's Controls, so closing here does not take the content with it.
                            this.Close();
                            // Raising MouseDown on the copy records its offset and sets its held
                            // flag, so the same drag continues there.
                            moveForm.OnMouseDown(e);
                            moveForm.Show();
                        }
                    }
                }
            }
            #endregion

        }
        private void FrmDockContentBase_MouseUp(object sender, MouseEventArgs e)
        {
            if (_leftFlag)
            {
                _leftFlag = false; _isMove = false;
                // When the owning panel reports a dock style, the content is handed over and this
                // form closes without fading back.
                if (this.ParentDockPanel.DockStyle != DockStyle.None)
                {
                    ParentDockPanel.AddMidForm(this.ContentDockPanel);
                    this.Close();
                    return;
                }
                else
                {
                    ParentDockPanel.AddMidForm(null);
                }
            }
            // The fade-back raises Opacity by 0.05 per step up to 1 and stops if a new drag sets
            // the held flag.
            this.DoEffect(() =>
            {
                if (_leftFlag)
                    return false;
                if (this.Opacity < 1)
                {
                    this.Opacity += 0.05;
                    return true;
                }
                else
                {
                    return false;
                }
            });
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MoveMode None leaves moving to the mouse handlers wired at the end of this method.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmDockContentBase));
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(30, 30, 30);
            this.BorderColor = Color.FromArgb(63, 63, 70);
            this.CaptionBackColors = new Color[] { Color.FromArgb(45, 45, 48) };
            this.CaptionColor = Color.White;
            this.CaptionFont = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.CaptionOffset = new Point(5, -3);
            this.CaptionShowMode = DSkin.TextShowModes.Ordinary;
            this.ClientSize = new Size(715, 528);
            this.CloseBox.HoverImage = ((Image)(resources.GetObject("FrmDockContentBase.CloseBox.HoverImage")));
            this.CloseBox.NormalImage = ((Image)(resources.GetObject("FrmDockContentBase.CloseBox.NormalImage")));
            this.CloseBox.PressImage = ((Image)(resources.GetObject("FrmDockContentBase.CloseBox.PressImage")));
            this.CloseBox.Size = new Size(30, 27);
            this.MaxBox.HoverImage = ((Image)(resources.GetObject("FrmDockContentBase.MaxBox.HoverImage")));
            this.MaxBox.NormalImage = ((Image)(resources.GetObject("FrmDockContentBase.MaxBox.NormalImage")));
            this.MaxBox.PressImage = ((Image)(resources.GetObject("FrmDockContentBase.MaxBox.PressImage")));
            this.MaxBox.Size = new Size(30, 27);
            this.MinBox.HoverImage = ((Image)(resources.GetObject("FrmDockContentBase.MinBox.HoverImage")));
            this.MinBox.NormalImage = ((Image)(resources.GetObject("FrmDockContentBase.MinBox.NormalImage")));
            this.MinBox.PressImage = ((Image)(resources.GetObject("FrmDockContentBase.MinBox.PressImage")));
            this.MinBox.Size = new Size(30, 27);
            this.MoveMode = DSkin.Forms.MoveModes.None;
            this.Name = "FrmDockContentBase";
            this.NormalBox.HoverImage = ((Image)(resources.GetObject("FrmDockContentBase.NormalBox.HoverImage")));
            this.NormalBox.NormalImage = ((Image)(resources.GetObject("FrmDockContentBase.NormalBox.NormalImage")));
            this.NormalBox.PressImage = ((Image)(resources.GetObject("FrmDockContentBase.NormalBox.PressImage")));
            this.NormalBox.Size = new Size(30, 27);
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "DockContent";
            this.MouseDown += new MouseEventHandler(this.FrmDockContentBase_MouseDown);
            this.MouseMove += new MouseEventHandler(this.FrmDockContentBase_MouseMove);
            this.MouseUp += new MouseEventHandler(this.FrmDockContentBase_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
