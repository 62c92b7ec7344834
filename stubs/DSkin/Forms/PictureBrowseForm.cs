// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Forms
{
    /// <summary>A picture viewer: shows the picture at the given index, zoomed to fit the window.</summary>
    public class PictureBrowseForm : Form
    {
        public PictureBrowseForm(List<Image> images, int index)
        {
            Image image = images[index];
            StartPosition = FormStartPosition.CenterScreen;
            Size screen = Screen.PrimaryScreen.WorkingArea.Size;
            ClientSize = new Size(System.Math.Min(image.Width, screen.Width * 4 / 5), System.Math.Min(image.Height, screen.Height * 4 / 5));
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = image });
        }
    }
}
