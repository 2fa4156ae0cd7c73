using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A borderless top-most window that shows the watermark image at a screen position.
    /// </summary>
    public sealed class WatermarkOverlay : Form
    {
        public WatermarkOverlay(Point location, Image image)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Location = location;
            ClientSize = image.Size;
            BackgroundImage = image;
            Show();
        }
    }
}
