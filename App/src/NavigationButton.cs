using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Soft-key button whose background is one of its state images: normal, pressed, highlighted
    /// (also the lit phase of blinking), disabled. A sticky button stays pressed after a click.
    /// </summary>
    public class NavigationButton : Button
    {
        private readonly Timer blinkTimer = new Timer { Interval = 500 };
        private Image[] images;
        private bool pressed;
        private bool highlight;
        private bool blinkOn;

        public NavigationButton()
        {
            blinkTimer.Tick += (s, e) => { blinkOn = !blinkOn; UpdateImage(); };
        }

        public Image[] Images { get => images; set { images = value; UpdateImage(); } }

        public Image[] ButtonImages { get => Images; set => Images = value; }

        public ImageLayout ImagesLayout { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }

        public ImageLayout ImageLayoutMode { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }

        public ImageLayout ButtonImageLayout { get => BackgroundImageLayout; set => BackgroundImageLayout = value; }

        public bool Checked { get => pressed; set { pressed = value; UpdateImage(); } }

        public bool IsPressed { get => Checked; set => Checked = value; }

        public bool IsSelected { get => Checked; set => Checked = value; }

        public bool Highlight { get => highlight; set { highlight = value; UpdateImage(); } }

        public bool Blinking { get => blinkTimer.Enabled; set { blinkTimer.Enabled = value; blinkOn = false; UpdateImage(); } }

        public bool UseAnimation { get; set; }

        public bool Sticky { get; set; }

        public bool Active { get => Enabled; set => Enabled = value; }

        public bool IsEnabled { get => Enabled; set => Enabled = value; }

        public bool Shown { get => Visible; set => Visible = value; }

        public bool Flat { get => FlatStyle == FlatStyle.Flat; set => FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }

        public bool ShowFrame { get => FlatAppearance.BorderSize > 0; set => FlatAppearance.BorderSize = value ? 1 : 0; }

        protected override void OnClick(EventArgs e)
        {
            if (Sticky)
            {
                Checked = !Checked;
            }
            base.OnClick(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateImage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                blinkTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UpdateImage()
        {
            int state = !Enabled ? 3 : pressed ? 1 : highlight || blinkOn ? 2 : 0;
            BackgroundImage = images != null && state < images.Length ? images[state] : null;
        }
    }
}
