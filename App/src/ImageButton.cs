using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Value display drawn over one of its state images (Images[Style]): a scale with the selected
    /// Range, the limits and the value. Base of the gauges ImageSource and ImageSurface. While
    /// editable, dragging selects the Range (RangeChanged) and the wheel steps Unit (UnitChanged).
    /// </summary>
    public class ImageButton : Control
    {
        public enum ButtonStyle { Normal, Passed, Failed, Disabled }

        public enum ButtonOrientation { Horizontal, Vertical }

        private double value;
        private ItemCache<double> range;
        private ButtonStyle style;
        private double? dragStart;

        public ImageButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler RangeChanged;

        public event EventHandler UnitChanged;

        public event EventHandler OffsetChanged { add => UnitChanged += value; remove => UnitChanged -= value; }

        public Image[] Images { get; set; }

        public ButtonStyle Style { get => style; set { style = value; Invalidate(); } }

        public ButtonOrientation Orientation { get; set; }

        public double Value { get => value; set { this.value = value; Invalidate(); } }

        public new double Scale { get => Value; set => Value = value; }

        public ItemCache<double> Range { get => range; set { range = value; Invalidate(); } }

        public ItemCache<double> SelectedRange { get => Range; set => Range = value; }

        public ItemCache<double> DisplayRange { get => Range; set => Range = value; }

        public new ItemCache<double> Bounds { get => Range; set => Range = value; }

        public ItemCache<double> Limits { get; set; }

        public ItemCache<double> DefaultRange { get; set; }

        public int DecimalPlaces { get; set; }

        public int Precision { get => DecimalPlaces; set => DecimalPlaces = value; }

        public string FormatString { get; set; }

        public string ValueText { get; set; }

        public string UnitText { get; set; }

        public string Caption { get; set; }

        /// <summary>The display ratio as text, read back through Ratio and OffsetText.</summary>
        public string Unit { get; set; }

        public string Ratio => Unit;

        public string OffsetText { get => Unit; set => Unit = value; }

        public double OffsetStep { get; set; } = 1;

        public double ScaleFactor { get; set; } = 1;

        public double MinimumSpan { get; set; }

        public int TickCount { get; set; }

        public bool ReadOnly { get; set; }

        public bool AllowEdit { get => !ReadOnly; set => ReadOnly = !value; }

        public bool IsActive => Enabled;

        public bool IsTransparent { get => BackColor == Color.Transparent; set => BackColor = value ? Color.Transparent : DefaultBackColor; }

        public bool Blink { get; set; }

        public bool ShowValue { get; set; } = true;

        public bool ShowUnit { get; set; } = true;

        public bool ShowScale { get; set; } = true;

        public bool ShowLimits { get; set; }

        public bool ShowTicks { get; set; }

        public bool ShowCursor { get; set; }

        public bool ShowLegend { get; set; }

        public Color FaceColor { get; set; } = SystemColors.Control;

        public Color ValueColor { get; set; } = SystemColors.ControlText;

        public Color TextColor { get => ForeColor; set => ForeColor = value; }

        public Color LabelColor { get; set; } = SystemColors.ControlText;

        public Color HighlightColor { get; set; } = SystemColors.Highlight;

        public Color NeedleColor { get; set; } = Color.Red;

        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        public Color AxisColor { get; set; } = SystemColors.ControlDark;

        public Color GridColor { get; set; } = SystemColors.ControlLight;

        public Color LineColor { get; set; } = SystemColors.ControlText;

        public Color PlotColor { get; set; } = SystemColors.Highlight;

        /// <summary>The scale shown: DefaultRange, else Limits, else Range.</summary>
        protected ItemCache<double> ScaleExtent => DefaultRange ?? Limits ?? Range;

        protected virtual string FormatValue()
        {
            string text = ValueText ?? Value.ToString(string.IsNullOrEmpty(FormatString) ? "F" + DecimalPlaces : FormatString);
            return ShowUnit && UnitText != null ? text + " " + UnitText : text;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Image image = Images != null && (int)style < Images.Length ? Images[(int)style] : null;
            if (image != null)
            {
                g.DrawImage(image, ClientRectangle);
            }
            int line = Font.Height;
            Rectangle bar = new Rectangle(2, Height - line - 4, Width - 5, line);
            ItemCache<double> extent = ScaleExtent;
            if (ShowScale && extent != null && extent.Max > extent.Min)
            {
                using (Brush face = new SolidBrush(FaceColor))
                using (Brush band = new SolidBrush(HighlightColor))
                using (Pen border = new Pen(BorderColor))
                using (Pen needle = new Pen(NeedleColor, 2))
                {
                    g.FillRectangle(face, bar);
                    if (range != null)
                    {
                        int x1 = ToPixel(range.Min, extent, bar), x2 = ToPixel(range.Max, extent, bar);
                        g.FillRectangle(band, Math.Min(x1, x2), bar.Y, Math.Abs(x2 - x1), bar.Height);
                    }
                    if (ShowLimits && Limits != null)
                    {
                        g.DrawLine(border, ToPixel(Limits.Min, extent, bar), bar.Top, ToPixel(Limits.Min, extent, bar), bar.Bottom);
                        g.DrawLine(border, ToPixel(Limits.Max, extent, bar), bar.Top, ToPixel(Limits.Max, extent, bar), bar.Bottom);
                    }
                    int x = ToPixel(value, extent, bar);
                    g.DrawLine(needle, x, bar.Top, x, bar.Bottom);
                    g.DrawRectangle(border, bar);
                }
            }
            TextRenderer.DrawText(g, Caption, Font, new Point(2, 2), LabelColor);
            if (ShowValue)
            {
                TextRenderer.DrawText(g, FormatValue(), Font, new Rectangle(0, 0, Width, bar.Top), ValueColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private static int ToPixel(double v, ItemCache<double> extent, Rectangle bar)
        {
            double f = Math.Max(0, Math.Min(1, (v - extent.Min) / (extent.Max - extent.Min)));
            return bar.Left + (int)(f * bar.Width);
        }

        private double ToValue(int x)
        {
            ItemCache<double> extent = ScaleExtent;
            return extent.Min + (extent.Max - extent.Min) * Math.Max(0, Math.Min(1, (x - 2) / (double)(Width - 5)));
        }

        private bool Editable => !ReadOnly && Enabled && ScaleExtent != null;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Editable && e.Button == MouseButtons.Left)
            {
                dragStart = ToValue(e.X);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart.HasValue)
            {
                double v = ToValue(e.X);
                Range = new ItemCache<double>(Math.Min(dragStart.Value, v), Math.Max(dragStart.Value, v));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragStart.HasValue)
            {
                dragStart = null;
                if (range != null && range.Max - range.Min >= MinimumSpan)
                {
                    RangeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Editable && double.TryParse(Unit, out double ratio))
            {
                Unit = (ratio + Math.Sign(e.Delta) * OffsetStep).ToString();
                UnitChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }
    }
}
