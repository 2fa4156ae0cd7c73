using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>Label that shows an image slot beside its text.</summary>
    public class ImageSlot : Label
    {
        public Image SlotImage { get => Image; set => Image = value; }
    }
}
