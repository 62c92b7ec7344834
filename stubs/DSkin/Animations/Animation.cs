// Stands in for DSkin's Animation; written from this project's callers
// (src/IControl/BelvoTiaPictureBox.cs).
using System;
using System.Windows.Forms;

namespace DSkin.Animations
{
    /// <summary>
    /// Plays an effect by calling a frame callback on the UI thread.
    /// </summary>
    public class Animation
    {
        private readonly Timer timer = new Timer { Interval = 15 };
        private Func<bool> frame;

        public Animation()
        {
            timer.Tick += Timer_Tick;
        }

        public IEffects Effect { get; set; }

        /// <summary>
        /// Calls frame every 15 ms until it returns false. A new call replaces a loop still
        /// running, so one Animation plays one effect at a time.
        /// </summary>
        public void DoEffect(Func<bool> frame)
        {
            this.frame = frame;
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (!frame())
            {
                timer.Stop();
            }
        }
    }
}
