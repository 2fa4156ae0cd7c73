using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Gauge of a surface value with a second value, the tag, shown in its top right corner.
    /// </summary>
    public class ImageSurface : ImageButton
    {
        public enum SurfaceStyle { Normal, Passed, Failed, Disabled }

        public enum SurfaceOrientation { Horizontal, Vertical }

        public new SurfaceStyle Style { get => (SurfaceStyle)base.Style; set => base.Style = (ButtonStyle)value; }

        public new SurfaceOrientation Orientation { get => (SurfaceOrientation)base.Orientation; set => base.Orientation = (ButtonOrientation)value; }

        public string UnitLabel { get => UnitText; set => UnitText = value; }

        public string FormatText { get => FormatString; set => FormatString = value; }

        public string ValueFormat { get => FormatString; set => FormatString = value; }

        public double Step { get => OffsetStep; set => OffsetStep = value; }

        public double Increment { get => OffsetStep; set => OffsetStep = value; }

        public Color BackgroundColor { get => BackColor; set => BackColor = value; }

        public Color CurveColor { get => PlotColor; set => PlotColor = value; }

        public double TagValue { get; set; }

        public int TagDecimals { get; set; }

        public string TagFormat { get; set; }

        public string TagUnitText { get; set; }

        public bool ShowTag { get; set; }

        public bool ShowTagUnit { get; set; }

        public Color TagColor { get; set; } = SystemColors.ControlText;

        public Color TagBorderColor { get; set; } = SystemColors.ControlDark;

        public int LineWidth { get; set; }

        public uint Segments { get; set; }

        public uint SampleCount { get; set; }

        public double Tolerance { get; set; }

        public bool Rounded { get; set; }

        public bool Smooth { get; set; }

        public bool ShowFrame { get; set; }

        public bool ShowGrid { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowTag)
            {
                string tag = TagValue.ToString(string.IsNullOrEmpty(TagFormat) ? "F" + TagDecimals : TagFormat);
                if (ShowTagUnit && TagUnitText != null)
                {
                    tag += " " + TagUnitText;
                }
                Size size = TextRenderer.MeasureText(tag, Font);
                Rectangle box = new Rectangle(Width - size.Width - 3, 1, size.Width + 1, size.Height + 1);
                TextRenderer.DrawText(e.Graphics, tag, Font, box, TagColor);
                using (Pen pen = new Pen(TagBorderColor))
                {
                    e.Graphics.DrawRectangle(pen, box);
                }
            }
        }
    }
}
