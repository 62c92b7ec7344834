// Stands in for DSkin's IEffects; written from this project's callers (src/IAnimation,
// src/IControl/BelvoTiaPictureBox.cs).
using System;
using System.Drawing;

namespace DSkin.Animations
{
    /// <summary>
    /// A transition that hands out one frame per DoEffect call until IsFinal.
    /// </summary>
    public interface IEffects : IDisposable
    {
        string Name { get; }

        bool CanDesc { get; }

        /// <summary>
        /// True plays the picture in, false plays it out.
        /// </summary>
        bool IsAsc { get; set; }

        /// <summary>
        /// Set by the call that returns the last frame.
        /// </summary>
        bool IsFinal { get; set; }

        Bitmap Original { get; set; }

        void Reset();

        /// <summary>
        /// Returns the next frame and where to draw it relative to the picture's place.
        /// </summary>
        Bitmap DoEffect(out Point offset);
    }
}
