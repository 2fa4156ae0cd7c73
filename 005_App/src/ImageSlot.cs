using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>The image a label shows, reached as ((ImageSlot)label).Image.</summary>
    public sealed class ImageSlot
    {
        private readonly Label label;

        private ImageSlot(Label label)
        {
            this.label = label;
        }

        public Image Image { get => label.Image; set => label.Image = value; }

        public Image SlotImage { get => Image; set => Image = value; }

        public static explicit operator ImageSlot(Label label) => new ImageSlot(label);
    }
}
