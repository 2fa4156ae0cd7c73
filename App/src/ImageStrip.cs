using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>Label drawn over the image that Mode selects from Images.</summary>
    public class ImageStrip : Label
    {
        public enum StripMode { First, Second, Third, Fourth }

        private Image[] images;
        private StripMode mode;

        public Image[] Images { get => images; set { images = value; Invalidate(); } }

        public StripMode Mode { get => mode; set { mode = value; Invalidate(); } }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (images != null && (int)mode < images.Length && images[(int)mode] != null)
            {
                e.Graphics.DrawImage(images[(int)mode], ClientRectangle);
            }
        }
    }
}
