/*
 * Plays DSkin transition effects over a rotating list of bitmaps. Each StartEffect call takes the
 * image at the current index, advances the index with wrap-around, installs a new effect of the
 * chosen EffectType on the shared Animation and starts it. The animation's callback writes each
 * frame into Image. Once the effect reports IsFinal, the callback copies the last frame to
 * BackgroundImage and returns false to end the run. Callers fill EffectImages and set EffectType
 * before starting, then call StartEffect again for the next image.
 */
using DSkin.Animations;
using DSkin.Common;
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DSkin.DirectUI;
namespace BelvoTia.IControl
{
    public class BelvoTiaPictureBox : DSkinPictureBox
    {
        //获取或设置用于显示动画的效果类型
        private AnimationTypesEx _effectType;

        /// <summary>
        /// Index of the image the next StartEffect shows. It must stay below EffectImages.Count, so
        /// removing images from the public list can leave it out of range.
        /// </summary>
        private int _effectindex = 0;

        private System.Windows.Forms.Timer effectTimer;

        private System.ComponentModel.IContainer components;

        public System.Collections.Generic.List<Bitmap> EffectImages = new List<Bitmap>();

        public BelvoTiaPictureBox()
        {
            InitializeComponent();
            this.effectTimer = new System.Windows.Forms.Timer();
            this.effectTimer.Interval = 500;
            this.effectTimer.Tick += EffectTimer_Tick;

        }

        private void EffectTimer_Tick(object sender, EventArgs e)
        {
        }

        public void StartEffect()
        {
            // Requires at least one image, since with an empty list the indexer throws. Example
            // with three images: index 2 is shown and the index returns to 0.
            var orignal = this.EffectImages[_effectindex];
            if (_effectindex == this.EffectImages.Count - 1)
            {
                _effectindex = 0;
            }
            else
            {
                _effectindex++;
            }
            // An EffectType outside the listed cases starts nothing, yet the index has already
            // advanced.
            switch (this.EffectType)
            {
                case AnimationTypesEx.GradualCurtainEffect:
                    this.animation.Effect = new GradualCurtainEffect();
                    this.animation.Effect.Original = orignal;
                    // The callback reads animation.Effect on each frame, so starting another
                    // effect before this one finishes makes the running callback follow the new
                    // effect. Returning true asks for another frame; the position from DoEffect is
                    // not used.
                    this.animation.DoEffect(new Func<bool>(() =>
                    {
                        var p = new Point();
                        this.Image = this.animation.Effect.DoEffect(out p);
                        if (this.animation.Effect.IsFinal)
                        {
                            // The finished frame stays showing as the background after the run
                            // ends.
                            this.BackgroundImage = this.Image;
                            return false;
                        }
                        return true;
                    }));
                    break;
                case AnimationTypesEx.RotateZoomEffect:
                    this.animation.Effect = new RotateZoomEffect();
                    this.animation.Effect.Original = orignal;
                    this.animation.DoEffect(new Func<bool>(() =>
                    {
                        var p = new Point();
                        this.Image = this.animation.Effect.DoEffect(out p);
                        if (this.animation.Effect.IsFinal)
                        {
                            this.BackgroundImage = this.Image;
                            return false;
                        }
                        return true;
                    }));
                    break;
                case AnimationTypesEx.FadeinFadeoutEffect:
                    this.animation.Effect = new FadeinFadeoutEffect();
                    this.animation.Effect.Original = orignal;
                    this.animation.DoEffect(new Func<bool>(() =>
                    {
                        var p = new Point();
                        this.Image = this.animation.Effect.DoEffect(out p);
                        if (this.animation.Effect.IsFinal)
                        {
                            this.BackgroundImage = this.Image;
                            return false;
                        }
                        return true;
                    }));
                    break;
                case AnimationTypesEx.ZoomEffect:
                    this.animation.Effect = new ZoomEffect();
                    this.animation.Effect.Original = orignal;
                    this.animation.DoEffect(new Func<bool>(() =>
                    {
                        var p = new Point();
                        this.Image = this.animation.Effect.DoEffect(out p);
                        if (this.animation.Effect.IsFinal)
                        {
                            this.BackgroundImage = this.Image;
                            return false;
                        }
                        return true;
                    }));
                    break;
                case AnimationTypesEx.ThreeDTurn:
                    this.animation.Effect = new ThreeDTurn();
                    this.animation.Effect.Original = orignal;
                    this.animation.DoEffect(new Func<bool>(() =>
                    {
                        var p = new Point();
                        this.Image = this.animation.Effect.DoEffect(out p);
                        if (this.animation.Effect.IsFinal)
                        {
                            this.BackgroundImage = this.Image;
                            return false;
                        }
                        return true;
                    }));
                    break;
            }
        }
        /// <summary>
        /// Disables only this timer. The animation that StartEffect begins runs through its own
        /// callback and is not cancelled here.
        /// </summary>
        public void StopEffect()
        {
            this.effectTimer.Enabled = false;
        }

        /// <summary>
        /// Read only when StartEffect runs, so changing it mid-run affects the next call.
        /// </summary>
        public AnimationTypesEx EffectType
        {
            get { return _effectType; }
            set
            {
                _effectType = value;
            }
        }

        /// <summary>
        /// One Animation serves every StartEffect call; each call replaces its Effect.
        /// </summary>
        private Animation animation = new Animation();
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Selects which effect class StartEffect builds; each member maps to the DSkin effect of
        /// the same name.
        /// </summary>
        public enum AnimationTypesEx
        {
            /// <summary>
            /// 三叶窗效果
            /// </summary>
            GradualCurtainEffect,
            /// <summary>
            /// 旋转缩放效果
            /// </summary>
            RotateZoomEffect,
            /// <summary>
            /// 淡出淡入效果
            /// </summary>
            FadeinFadeoutEffect,
            /// <summary>
            /// 缩放效果
            /// </summary>
            ZoomEffect,
            /// <summary>
            /// 3D效果
            /// </summary>
            ThreeDTurn,
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BelvoTiaPictureBox
            // 
            this.ResumeLayout(false);
        }
    }
}
