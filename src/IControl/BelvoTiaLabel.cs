/*
 * Defines a label whose constructor sets a 9-point font, ClearType grid-fit text, black text and a
 * black gradient text effect with strength 3. InitializeComponent creates the component container,
 * and Dispose releases it when disposing.
 */
using System.ComponentModel;
using System.Drawing;
using DSkin.Controls;
using DSkin.DirectUI;

namespace BelvoTia.IControl
{
   public class BelvoTiaLabel : DSkinLabel
   {
      private IContainer components;

      #region
      public BelvoTiaLabel()
      {
         InitializeComponent();
         this.Font = new System.Drawing.Font("微软雅黑", 9F);
         this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
         this.ForeColor = Color.Black;
         this.TextEffect = TextEffects.Gradient;
         this.EffectColor = Color.Black;
         this.EffectValue = 3;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }
      #endregion
   }
}
