/*
 * A file chip for the send box: a rounded white box with the file's system icon on the left and
 * its name on the right. Setting FilePath loads the icon and the name and resizes the chip to fit
 * the name. Until then the chip is 120x40 with neither.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin.DirectUI;
using BelvoTia.IHelper;

namespace BelvoTia.IControl.ChatBox
{
    /// <summary>
    /// 发送框中的文件项：文件图标和文件名
    /// </summary>
    public class BelvoTiaChatSendFIieItemTemplate : DuiBaseControl
    {
        /// <summary>
        /// Kept as given and only returned by the getter.
        /// </summary>
        private string _filePath;
        private readonly DuiBaseControl _fileHead = new DuiBaseControl();
        private readonly DuiLabel _fileName = new DuiLabel();

        public BelvoTiaChatSendFIieItemTemplate()
        {
            BackColor = Color.White;
            BackgroundRender.BorderColor = Color.FromArgb(207, 219, 226);
            BackgroundRender.RenderBorders = true;
            BackgroundRender.Radius = 6;
            Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // The 32x32 icon at (4, 4) leaves 4 pixels around it in the 40-high chip; the name
            // starts at x = 40.
            _fileHead.Size = new Size(32, 32);
            _fileHead.Location = new Point(4, 4);
            _fileHead.BackgroundImageLayout = ImageLayout.Zoom;
            _fileName.AutoSize = false;
            // With AutoSize off, a name wider than its label ends in an ellipsis.
            _fileName.AutoEllipsis = true;
            _fileName.Font = Font;
            _fileName.ForeColor = Color.Black;
            _fileName.TextAlign = ContentAlignment.MiddleLeft;
            _fileName.Location = new Point(40, 4);
            Controls.Add(_fileHead);
            Controls.Add(_fileName);
            Size = new Size(120, 40);
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                // The system icon is turned into a bitmap so it can serve as the icon area's
                // background.
                _fileHead.BackgroundImage = GetSystemIcon.GetIcon(value, true).ToBitmap();
                _fileName.Text = Path.GetFileName(value);
                // The chip grows with the name, up to 200 pixels; a longer name ends with "…".
                Width = Math.Min(200, 40 + TextRenderer.MeasureText(_fileName.Text, Font).Width + 6);
                // The label gets the width left after the 40-pixel icon area and a 4-pixel margin.
                // A name measuring 100 pixels gives a chip of 146 and a label of 102; at the 200
                // cap the label is 156.
                _fileName.Size = new Size(Width - 44, 32);
            }
        }
    }
}
