using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>Level bar: fills Level percent of its width in IndicatorColor.</summary>
    public class DataSource : Control
    {
        private int level;
        private Color indicatorColor = SystemColors.Highlight;

        public int Level { get => level; set { level = value; Invalidate(); } }

        public Color IndicatorColor { get => indicatorColor; set { indicatorColor = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(indicatorColor))
            {
                e.Graphics.FillRectangle(brush, 0, 0, Width * Math.Max(0, Math.Min(100, level)) / 100, Height);
            }
        }
    }
}
