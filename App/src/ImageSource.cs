using System.Drawing;

namespace App
{
    /// <summary>
    /// Gauge of one measured value with its scale, limit band and warning band; the pass/fail
    /// State picks the state image.
    /// </summary>
    public class ImageSource : ImageButton
    {
        public enum GaugeStyle { Normal, Passed, Failed, Disabled }

        public enum GaugeOrientation { Horizontal, Vertical }

        public enum GaugeMode { Value, Range }

        public enum Judgement { None, Passed, Failed }

        public new GaugeStyle Style { get => (GaugeStyle)base.Style; set => base.Style = (ButtonStyle)value; }

        public Judgement State { get => (Judgement)base.Style; set => base.Style = (ButtonStyle)value; }

        public new GaugeOrientation Orientation { get => (GaugeOrientation)base.Orientation; set => base.Orientation = (ButtonOrientation)value; }

        public GaugeMode DisplayMode { get; set; }

        public ItemCache<double> LimitRange { get => Limits; set { Limits = value; Invalidate(); } }

        public ItemCache<double> ScaleRange { get => DefaultRange; set { DefaultRange = value; Invalidate(); } }

        public ItemCache<double> WarningRange { get; set; }

        /// <summary>True when the shown value (ValueText if it is a number, else Value) lies within Limits.</summary>
        public bool IsWithinLimits
        {
            get
            {
                double v = double.TryParse(ValueText, out double shown) ? shown : Value;
                return Limits == null || (v >= Limits.Min && v <= Limits.Max);
            }
        }

        public string AxisTitle { get; set; }

        public double BaseValue { get; set; }

        public double Sensitivity { get; set; }

        public double TickInterval { get; set; }

        public bool AutoFit { get; set; }

        public bool AutoRange { get; set; }

        public bool HighlightLimits { get; set; }

        public bool HighlightValue { get; set; }

        public bool ShowBorder { get; set; }

        public bool ShowValues { get; set; }

        public Color FrameColor { get => BorderColor; set => BorderColor = value; }

        public Color MarkerColor { get => NeedleColor; set => NeedleColor = value; }

        public Color UnitColor { get; set; }
    }
}
