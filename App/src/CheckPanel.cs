using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>Check box drawn with a frame while Selected.</summary>
    public class CheckPanel : CheckBox
    {
        private bool selected;

        public bool Selected { get => selected; set { selected = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (selected)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.Highlight, ButtonBorderStyle.Solid);
            }
        }
    }
}
