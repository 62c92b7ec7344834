/*
 * Shows a 41x45 day cell with a main label (duiLabel1) filling it and a secondary label
 * (duiLabel2) docked at its bottom, both exposed through the Font, Value and color properties.
 * Selection is shown as a solid bottom border, and hovering an unselected cell shows a lighter
 * one. Clicking a cell clears IsChecked on every sibling cell of this type under the same parent
 * and then checks itself, so at most one cell per parent stays selected.
 */
using System; 
using DSkin.DirectUI;
using System.Drawing;
using System.Windows.Forms;

namespace BelvoTia.ITemplate
{
   public class DateTimeDayItemTemplate : DuiBaseControl
   {

       /// <summary>
       /// Backing field for IsChecked. Border styling changes only in the property setter, so
       /// assign IsChecked rather than this field.
       /// </summary>
       private Boolean _isChecked;
       private System.ComponentModel.IContainer components = null;
       private DuiLabel duiLabel1;
       private DuiLabel duiLabel2;

       public DateTimeDayItemTemplate()
       {
           InitializeComponent();
         
       }


       public Font  Font1
       {
           get
           {
               return duiLabel1.Font;
           }
           set
           {
               duiLabel1.Font = value;
           }
       }


       public Font  Font2
       {
           get
           {
               return duiLabel2.Font;
           }
           set
           {
               duiLabel2.Font = value;
           }
       }

       public String Value
       {
           get
           {
               return duiLabel1.Text;
           }
           set
           {
               duiLabel1.Text = value;
           }
       }

       public String Value2
       {
           get
           {
               return duiLabel2.Text;
           }
           set
           {
               duiLabel2.Text = value;
           }
       }

       /// <summary>
       /// The getter reads only duiLabel1, but the setter writes both labels, which replaces the
       /// alpha 150 that InitializeComponent gives duiLabel2.
       /// </summary>
       public Color ValueForeColor 
       {
           get
           {
               return  duiLabel1.ForeColor;
           }
           set
           {
               duiLabel1.ForeColor = value;
               duiLabel2.ForeColor = value;
           }
       }

       public Boolean IsChecked
       {
           get
           {
               return  _isChecked;
           }
           set
           {
        
               _isChecked = value;
              // Checked shows a 1-pixel bottom border in an opaque color; unchecked hides it with
              // zero width and a transparent color.
              if (_isChecked)
              {
                  this.Borders.BottomWidth = 1;
                  this.Borders.AllColor = Color.FromArgb(255, 67, 24);
              }
              else
              {
                  this.Borders.BottomWidth = 0;
                  this.Borders.AllColor = Color.Transparent;
              }
           }   
       }






       private void DateTimeDayItemTemplate_MouseEnter(object sender, MouseEventArgs e)
       {
           // A checked cell keeps its opaque underline under the pointer.
           if (this.IsChecked)
               return;
           this.Borders.BottomWidth = 1;
           // The hover preview uses the selection color at alpha 150, so it looks lighter than a
           // checked underline.
           this.Borders.AllColor = Color.FromArgb(150, 255, 67, 24);
       }

       private void DateTimeDayItemTemplate_MouseLeave(object sender, EventArgs e)
       {
           // Without this guard, moving the pointer off a checked cell would erase its selection
           // underline.
           if (this.IsChecked)
               return;
           this.Borders.BottomWidth = 0;
           this.Borders.AllColor = Color.Transparent;
       }

       private void DateTimeDayItemTemplate_MouseClick(object sender, DuiMouseEventArgs e)
       {
           DuiBaseControl parent =Parent as DuiBaseControl;
           if (parent != null)
           {
               // This cell is cleared along with its siblings and is then rechecked below; other
               // control types are skipped. If the parent is not a DuiBaseControl, nothing is
               // cleared and only this cell becomes checked.
               for (int i = 0; i < parent.Controls.Count; i++)
               {
                  DateTimeDayItemTemplate sub=parent.Controls[i] as DateTimeDayItemTemplate;
                  if (sub != null)
                  {
                      sub.IsChecked = false;
                  }
               }
           }
           this.IsChecked = true;
       }

       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       /// <summary>
       /// duiLabel1's text is raised by a -15 top inner padding so it sits above duiLabel2, which
       /// is docked along the bottom 20 pixels.
       /// </summary>
       private void InitializeComponent()
       {
           this.duiLabel1 = new DuiLabel();
           this.duiLabel2 = new DuiLabel();
           this.SuspendLayout();
           // 
           // duiLabel1
           // 
           this.duiLabel1.DesignModeCanMove = false;
           this.duiLabel1.DesignModeCanResize = false;
           this.duiLabel1.Dock = DockStyle.Fill;
           this.duiLabel1.Font = new Font("微软雅黑", 11F);
           this.duiLabel1.ForeColor = Color.FromArgb(224, 224, 224);
           this.duiLabel1.Location = new Point(0, 0);
           this.duiLabel1.Name = "duiLabel1";
           this.duiLabel1.OriginPoint = new Point(1, 1);
           this.duiLabel1.Size = new Size(41, 45);
           this.duiLabel1.Text = "1";
           this.duiLabel1.TextAlign = ContentAlignment.MiddleCenter;
           this.duiLabel1.TextInnerPadding = new Padding(0, -15, 0, 0);
           this.duiLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
           // 
           // duiLabel2
           // 
           this.duiLabel2.DesignModeCanMove = false;
           this.duiLabel2.DesignModeCanResize = false;
           this.duiLabel2.Dock = DockStyle.Bottom;
           this.duiLabel2.Font = new Font("微软雅黑", 9F);
           this.duiLabel2.ForeColor = Color.FromArgb(150, 224, 224, 224);
           this.duiLabel2.Location = new Point(0, 20);
           this.duiLabel2.Margin = new Padding(0, 0, 0, 5);
           this.duiLabel2.Name = "duiLabel2";
           this.duiLabel2.Size = new Size(41, 20);
           this.duiLabel2.Text = "初一";
           this.duiLabel2.TextAlign = ContentAlignment.MiddleCenter;
           this.duiLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
           // 
           // DateTimeDayItemTemplate
           // 
           this.Controls.Add(this.duiLabel1);
           this.Controls.Add(this.duiLabel2);
           this.Size = new Size(41, 45);
           this.MouseEnter += new EventHandler<MouseEventArgs>(this.DateTimeDayItemTemplate_MouseEnter);
           this.MouseLeave += new EventHandler(this.DateTimeDayItemTemplate_MouseLeave);
           this.MouseClick += new EventHandler<DuiMouseEventArgs>(this.DateTimeDayItemTemplate_MouseClick);
           this.ResumeLayout();
       }
    }
}
