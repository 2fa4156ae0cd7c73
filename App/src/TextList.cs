using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>List of texts drawn with the chosen alignment.</summary>
    public class TextList : ListBox
    {
        public enum TextAlignment { Left, Center, Right }

        private TextAlignment alignment;

        public TextList()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public TextAlignment Alignment { get => alignment; set { alignment = value; Invalidate(); } }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextFormatFlags align = alignment == TextAlignment.Left ? TextFormatFlags.Left : alignment == TextAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, align | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
        }
    }
}
