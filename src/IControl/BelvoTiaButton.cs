/*
 * Defines a button preset to pure-colour painting and ClearType grid-fit text. Its default size is
 * 80 by 40. Dispose releases the component container only when disposing and when the container is
 * non-null.
 */
using System.ComponentModel;
using System.Drawing;
using DSkin.Controls;

namespace BelvoTia.IControl
{
   public class BelvoTiaButton : DSkinButton
   {
      #region
      private IContainer components;
      #endregion
      #region
      public BelvoTiaButton()
      {
         // Runs before the style settings below, so those settings are applied after the default
         // size is in place.
         this.InitializeComponent();
         this.IsPureColor = true;
         this.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      }
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.SuspendLayout();
         //
         // BelvoTiaButton
         //
         this.Size = new System.Drawing.Size(80, 40);
         this.ResumeLayout(false);

      }

      #endregion
   }
}
