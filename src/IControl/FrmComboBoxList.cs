/*
 * Implements a drop-down popup for a BelvoTiaComboBoxEx. The constructor copies the host's button
 * styling onto a header strip and adds one list label per host item. It then sizes the window to
 * show at most five rows. For an editable host, typing filters the list by substring, and the
 * paint hook tints the exact match. Clicking an item writes it back to the host and closes the
 * popup; the chevron area and loss of activation after Shown also close it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Forms;
using DSkin;
using DSkin.DirectUI;
using DSkin.Controls;
using BelvoTia.IHelper;

namespace BelvoTia.IControl
{
   /// <summary>
   /// Drop-down popup for an BelvoTiaComboBoxEx. It closes on an item click, on a click on the
   /// chevron strip, or when it loses activation after being shown.
   /// </summary>
   public class FrmComboBoxList : DSkinForm
   {

      private IContainer components;


      private BelvoTiaPanel belvoTiaPanel1;
      /// <summary>
      /// Supplies the items, styling and sizes, and receives the selection. It is assigned before
      /// SetStyle and CreatItem, which both read it.
      /// </summary>
      public BelvoTiaComboBoxEx HostComboBox;
     
      /// <summary>
      /// Set to true in FrmSkin_Shown and to false before each explicit Close, so Deactivate closes
      /// the popup only after it has finished showing.
      /// </summary>
      public bool IsLoad;

      private DSkinListBox dSkinListBox1;
      private DSkinPanel dSkinPanel1;
      private BelvoTiaButton belvoTiaButton1;
      private DuiTextBox InnertTextBox;
      public FrmComboBoxList(BelvoTiaComboBoxEx box)
      {
         // The order matters: SetStyle clears the list and sets InnertTextBox.Margin, and
         // CreatItem then reads that margin to pad each item.
         InitializeComponent();
         HostComboBox = box;
         SetStyle();
         CreatItem();
         // Filtering is wired only for an editable host, because the text box is disabled
         // otherwise.
         if (HostComboBox.IsCanEdit)
         {
            this.InnertTextBox.TextChanged += InnertTextBox_TextChanged;
         }
         dSkinListBox1.ItemClick += DSkinListBox1_ItemClick;

         this.Shown += (a, b) =>
         {
            InnertTextBox.Enabled = this.HostComboBox.IsCanEdit;
            if (InnertTextBox.Enabled)
            {
               InnertTextBox.Focus();
            }
            // Scrolls to the selected item as a fraction of the list. For example, index 3 of 10
            // items gives 0.3.
            dSkinListBox1.Value = HostComboBox.SelectedIndex * 1.0 / HostComboBox.Items.Length;
            dSkinListBox1.LayeredPaintEvent += DSkinListBox1_LayeredPaintEvent;
         };
      }

      /// <summary>
      /// Draws a translucent blue band over the first host item whose text equals the typed text
      /// exactly. The band spans the full form width at that item's position and height.
      /// </summary>
      private void DSkinListBox1_LayeredPaintEvent(object sender, PaintEventArgs e)
      {

         if (InnertTextBox.Text.Equals(""))
         {
            return;
         }
         // Relies on list item i matching host item i, because CreatItem adds the items in host
         // order.
         for (int i = 0; i < this.HostComboBox.Items.Length; i++)
         {
            if (HostComboBox.Items[i] == InnertTextBox.Text)
            {
               using (Brush b = new SolidBrush(Color.FromArgb(100, Color.DodgerBlue)))
               {
                  Point p = dSkinListBox1.Items[i].LocationToControl;
                  e.Graphics.FillRectangle(b, new Rectangle(p.X, p.Y, this.Width, dSkinListBox1.Items[i].Height));
               }
               break;
            }
         }
      }

      /// <summary>
      /// Copies the host's colours, border, corner and ellipsis settings onto the header button,
      /// and lays out the text box and list scroll bar. It also clears the list, so it must run
      /// before CreatItem.
      /// </summary>
      public void SetStyle()
      {
         this.belvoTiaButton1.BaseColor = HostComboBox.BaseColor;
         this.belvoTiaButton1.HoverColor = HostComboBox.HoverColor;
         this.belvoTiaButton1.PressColor = HostComboBox.PressColor;
         this.belvoTiaButton1.ButtonBorderColor = HostComboBox.ButtonBorderColor;
         this.belvoTiaButton1.ButtonBorderWidth = HostComboBox.ButtonBorderWidth;
         this.belvoTiaButton1.ButtonBorderPen = HostComboBox.ButtonBorderPen;
         this.belvoTiaButton1.Radius = HostComboBox.Radius;
         this.belvoTiaButton1.RoundStyle = HostComboBox.RoundStyle;
         this.belvoTiaButton1.AutoEllipsis = HostComboBox.AutoEllipsis;
         this.belvoTiaButton1.ButtonBorderColor = HostComboBox.ButtonBorderColor;

         // The host Image is cast to Bitmap, so a host image of any other Image type throws here.
         this.belvoTiaButton1.Image = BitMapHelper.BlendBitmap((Bitmap)HostComboBox.Image, Color.Blue, 255);
         

         this.InnertTextBox.Enabled = this.HostComboBox.IsCanEdit;
         this.InnertTextBox.Font = HostComboBox.Font;
         // Shifts the typed text 2 px right and 2 px up from the host's inner padding and reserves
         // 30 px on the right. For example, host padding (8,0,30,0) gives (10,-2,30,0).
         this.InnertTextBox.Margin = new Padding(HostComboBox.TextInnerPadding.Left + 2, HostComboBox.TextInnerPadding.Top - 2, 30, HostComboBox.TextInnerPadding.Bottom);
         this.InnertTextBox.ForeColor = HostComboBox.ForeColor;

         this.InnertTextBox.Text = HostComboBox.SelectedText;

         dSkinListBox1.Items.Clear();
         this.dSkinPanel1.Height = HostComboBox.Height;

         // 16 px wider than the host, which matches the 8 px left and right padding of the header
         // and list panels.
         this.Width = HostComboBox.Width + 16;
         this.dSkinListBox1.InnerScrollBar.ShowArrow = false;
         this.dSkinListBox1.InnerScrollBar.ArrowNormalColor = Color.Transparent;
         this.dSkinListBox1.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(30, Color.Black);
         this.dSkinListBox1.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(50, Color.Black);
         this.dSkinListBox1.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(30, Color.Black);
         this.dSkinListBox1.InnerScrollBar.Fillet = true;
         this.dSkinListBox1.InnerScrollBar.Width = 10;
         this.dSkinListBox1.InnerScrollBar.BackColor = Color.Transparent;
         this.belvoTiaPanel1.BaseColor = HostComboBox.InnertListBackColor;
         this.belvoTiaPanel1.Invalidate();
      }

      /// <summary>
      /// Adds one label per host item, sized to the list width by ItemHeight. Each label uses the
      /// text box's left, top and bottom margins, so list text lines up with the typed text.
      /// </summary>
      public void CreatItem()
      {
         int height = 0;
         for (int i = 0; i < HostComboBox.Items.Length; i++)
         {
            dSkinListBox1.Items.Add(DuiControlHelper.LblInfo(HostComboBox.Items[i],
            new Size(dSkinListBox1.Width, HostComboBox.ItemHeight), this.HostComboBox.ForeColor, HostComboBox.Font,
            new Padding(InnertTextBox.Margin.Left, InnertTextBox.Margin.Top, 10, InnertTextBox.Margin.Bottom)));
            height += HostComboBox.ItemHeight;
         }
         // Caps the list area at five rows. With ItemHeight 30, eight items sum to 240, which
         // exceeds 150, so the height is header + 16 + 150. Three items give header + 16 + 90.
         if (height > HostComboBox.ItemHeight * 5)
         {
            this.Height = this.dSkinPanel1.Height + this.belvoTiaPanel1.Padding.Top + this.belvoTiaPanel1.Padding.Bottom + HostComboBox.ItemHeight * 5;
         }
         else
         {
            this.Height = this.dSkinPanel1.Height + this.belvoTiaPanel1.Padding.Top + this.belvoTiaPanel1.Padding.Bottom +height;
         }
         dSkinListBox1.Value = 1;
      }


      #region
      /// <summary>
      /// Matching is a case-sensitive substring test, so an empty box shows every item. Only
      /// visible items add to the height, and the height uses the same five-row cap as CreatItem.
      /// </summary>
      private void InnertTextBox_TextChanged(object sender, EventArgs e)
      {
         int height = 0;
         for (int i = 0; i < dSkinListBox1.Items.Count; i++)
         {
            if (dSkinListBox1.Items[i].Text.Contains(InnertTextBox.Text))
            {
               dSkinListBox1.Items[i].Visible = true;
               height += dSkinListBox1.Items[i].Height;
            }
            else
            {
               dSkinListBox1.Items[i].Visible = false;
            }
         }
         if (height > HostComboBox.ItemHeight * 5)
         {
            this.Height = this.dSkinPanel1.Height + this.belvoTiaPanel1.Padding.Top + this.belvoTiaPanel1.Padding.Bottom + HostComboBox.ItemHeight * 5;
         }
         else
         {
            this.Height = this.dSkinPanel1.Height + this.belvoTiaPanel1.Padding.Top + this.belvoTiaPanel1.Padding.Bottom + height;
         }
      }

      /// <summary>
      /// The index comes from the label's position in the full list, so it is still the host index
      /// while the list is filtered. IsLoad is cleared first so that Deactivate does not call Close
      /// again.
      /// </summary>
      void DSkinListBox1_ItemClick(object sender, ItemClickEventArgs e)
      {
         HostComboBox.SelectedText = e.Control.Text;
         HostComboBox.SelectedIndex = dSkinListBox1.Items.IndexOf(e.Control);
         IsLoad = false;
         this.Close();
      }
      #endregion
      #region
      /// <summary>
      /// Closes the popup when it loses activation, but only after Shown has set IsLoad.
      /// </summary>
      private void FrmSkin_Deactivate(object sender, EventArgs e)
      {
         if (IsLoad)
         {
            this.Close();
         }
      }

      private void FrmSkin_Shown(object sender, EventArgs e)
      {
         IsLoad = true;
      }


      /// <summary>
      /// For an editable host, only clicks between the text box's right edge and the button's right
      /// edge close the popup; clicks on the text area are left for editing. A read-only host
      /// closes on any click.
      /// </summary>
      private void belvoTiaButton1_MouseClick(object sender, MouseEventArgs e)
      {
         if (HostComboBox.IsCanEdit)
         {
            Rectangle rect = new Rectangle(InnertTextBox.Left + InnertTextBox.Width, 0, belvoTiaButton1.Width - InnertTextBox.Left - InnertTextBox.Width, belvoTiaButton1.Height);
            if (!rect.Contains(e.Location))
            {
               return;
            }
         }
         IsLoad = false;
         this.Close();
      }
      #endregion

      #region
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
         // The chevron is the blended copy that SetStyle made for this popup alone.
         if (disposing)
         {
            belvoTiaButton1.Image.Dispose();
         }
      }
      #endregion

      #region
      /// <summary>
      /// The header panel docks at the top and holds the button with the embedded text box. The
      /// shadowed list panel fills the rest of the form.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmComboBoxList));
         this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
         this.belvoTiaPanel1 = new BelvoTia.IControl.BelvoTiaPanel();
         this.dSkinListBox1 = new DSkin.Controls.DSkinListBox();
         this.belvoTiaButton1 = new BelvoTia.IControl.BelvoTiaButton();
         this.InnertTextBox = new DSkin.DirectUI.DuiTextBox();
         this.dSkinPanel1.SuspendLayout();
         this.belvoTiaPanel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.dSkinListBox1)).BeginInit();
         this.SuspendLayout();
         // 
         // dSkinPanel1
         // 
         this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
         this.dSkinPanel1.Controls.Add(this.belvoTiaButton1);
         this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
         this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
         this.dSkinPanel1.Name = "dSkinPanel1";
         this.dSkinPanel1.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
         this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
         this.dSkinPanel1.Size = new System.Drawing.Size(147, 30);
         this.dSkinPanel1.TabIndex = 3;
         this.dSkinPanel1.Text = "dSkinPanel1";
         // 
         // belvoTiaPanel1
         // 
         this.belvoTiaPanel1.BackColor = System.Drawing.Color.Transparent;
         this.belvoTiaPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("belvoTiaPanel1.BackgroundImage")));
         this.belvoTiaPanel1.BaseColor = System.Drawing.Color.White;
         this.belvoTiaPanel1.Controls.Add(this.dSkinListBox1);
         this.belvoTiaPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.belvoTiaPanel1.IsShadow = true;
         this.belvoTiaPanel1.Location = new System.Drawing.Point(0, 30);
         this.belvoTiaPanel1.Name = "belvoTiaPanel1";
         this.belvoTiaPanel1.Padding = new System.Windows.Forms.Padding(8);
         this.belvoTiaPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("belvoTiaPanel1.RightBottom")));
         this.belvoTiaPanel1.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
         this.belvoTiaPanel1.ShadowWidth = 8;
         this.belvoTiaPanel1.Size = new System.Drawing.Size(147, 181);
         this.belvoTiaPanel1.SudokuDrawBackImage = true;
         this.belvoTiaPanel1.SudokuPartitionWidth = new System.Windows.Forms.Padding(11);
         this.belvoTiaPanel1.TabIndex = 2;
         this.belvoTiaPanel1.Text = "belvoTiaPanel1";
         // 
         // dSkinListBox1
         // 
         this.dSkinListBox1.BackColor = System.Drawing.Color.Transparent;
         this.dSkinListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.dSkinListBox1.Location = new System.Drawing.Point(8, 8);
         this.dSkinListBox1.Name = "dSkinListBox1";
         this.dSkinListBox1.ScrollBarWidth = 12;
         this.dSkinListBox1.Size = new System.Drawing.Size(131, 165);
         this.dSkinListBox1.TabIndex = 1;
         this.dSkinListBox1.Text = "dSkinListBox1";
         this.dSkinListBox1.Value = 0;
         // 
         // belvoTiaButton1
         // 
         this.belvoTiaButton1.ButtonBorderColor = System.Drawing.Color.Transparent;
         this.belvoTiaButton1.ButtonBorderWidth = 1;
         this.belvoTiaButton1.DialogResult = System.Windows.Forms.DialogResult.None;
         this.belvoTiaButton1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.belvoTiaButton1.DUIControls.Add(this.InnertTextBox);
         this.belvoTiaButton1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
         this.belvoTiaButton1.HoverColor = System.Drawing.Color.White;
         this.belvoTiaButton1.HoverImage = null;
         this.belvoTiaButton1.Image = global::BelvoTia.Properties.Resources.chevron_down_gray;
         this.belvoTiaButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.belvoTiaButton1.ImageOffset = new System.Drawing.Point(-10, 0);
         this.belvoTiaButton1.Location = new System.Drawing.Point(8, 0);
         this.belvoTiaButton1.Name = "belvoTiaButton1";
         this.belvoTiaButton1.NormalImage = null;
         this.belvoTiaButton1.PressColor = System.Drawing.Color.White;
         this.belvoTiaButton1.PressedImage = null;
         this.belvoTiaButton1.Radius = 10;
         this.belvoTiaButton1.ShowButtonBorder = true;
         this.belvoTiaButton1.Size = new System.Drawing.Size(131, 30);
         this.belvoTiaButton1.TabIndex = 1;
         this.belvoTiaButton1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         this.belvoTiaButton1.TextInnerPadding = new System.Windows.Forms.Padding(8, 0, 30, 0);
         this.belvoTiaButton1.TextPadding = 0;
         this.belvoTiaButton1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
         this.belvoTiaButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.belvoTiaButton1_MouseClick);
         // 
         // InnertTextBox
         // 
         this.InnertTextBox.AutoSize = false;
         this.InnertTextBox.BackColor = System.Drawing.Color.Transparent;
         this.InnertTextBox.Controls.Add(this.InnertTextBox.InnerScrollBar);
         this.InnertTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
         this.InnertTextBox.DesignModeCanMove = false;
         this.InnertTextBox.DesignModeCanResize = false;
         this.InnertTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this.InnertTextBox.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
         this.InnertTextBox.Location = new System.Drawing.Point(10, -2);
         this.InnertTextBox.Margin = new System.Windows.Forms.Padding(10, -2, 30, 0);
         this.InnertTextBox.MouseEventBubble = false;
         this.InnertTextBox.Name = "InnertTextBox";
         this.InnertTextBox.SelectionBackColor = System.Drawing.Color.RoyalBlue;
         this.InnertTextBox.Size = new System.Drawing.Size(91, 32);
         this.InnertTextBox.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
         // 
         // FrmComboBoxList
         // 
         this.AnimationType = DSkin.Forms.AnimationTypes.VertGradientCenter;
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.Transparent;
         this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
         this.CanResize = false;
         this.CaptionHeight = 4;
         this.ClientSize = new System.Drawing.Size(147, 211);
         this.Controls.Add(this.belvoTiaPanel1);
         this.Controls.Add(this.dSkinPanel1);
         this.DoubleClickMaximized = false;
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
         this.Name = "FrmComboBoxList";
         this.Padding = new System.Windows.Forms.Padding(-4);
         this.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.ShowSystemButtons = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.SudokuDrawBackImage = true;
         this.SudokuPartitionWidth = new System.Windows.Forms.Padding(30);
         this.Text = "";
         this.Deactivate += new System.EventHandler(this.FrmSkin_Deactivate);
         this.Shown += new System.EventHandler(this.FrmSkin_Shown);
         this.dSkinPanel1.ResumeLayout(false);
         this.belvoTiaPanel1.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.dSkinListBox1)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion


   }
}
