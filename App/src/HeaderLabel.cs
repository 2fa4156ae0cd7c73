using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>Header text aligned left, centred or right; drawn bold while active.</summary>
    public class HeaderLabel : ImageSlot
    {
        private ButtonAlignmentKind alignment;

        public ButtonAlignmentKind Alignment
        {
            get => alignment;
            set
            {
                alignment = value;
                TextAlign = value == ButtonAlignmentKind.Left ? ContentAlignment.MiddleLeft : value == ButtonAlignmentKind.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
            }
        }

        public bool IsActive { get => Font.Bold; set => Font = new Font(Font, value ? FontStyle.Bold : FontStyle.Regular); }

        public bool Transparent { get => BackColor == Color.Transparent; set => BackColor = value ? Color.Transparent : DefaultBackColor; }
    }
}
