using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Tile that shows a caption and a value with its unit, the value aligned by Alignment. While
    /// editable, the Up/Down keys or a click on the upper/lower half step the value by Increment
    /// within Limits and raise ValueChanged.
    /// </summary>
    public class ImageTile : Control
    {
        public enum ImageAlignment { Left, Center, Right }

        private double value;
        private string valueText;
        private ImageAlignment alignment;

        public ImageTile()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler ValueChanged;

        public double Value { get => value; set { this.value = value; Invalidate(); } }

        public string ValueText { get => valueText; set { valueText = value; Invalidate(); } }

        public string DisplayText { get => ValueText; set => ValueText = value; }

        public ImageAlignment Alignment { get => alignment; set { alignment = value; Invalidate(); } }

        public ImageAlignment ImageAlign { get => Alignment; set => Alignment = value; }

        public ImageAlignment ScaleAlignment { get => Alignment; set => Alignment = value; }

        public string Caption { get; set; }

        public string Title { get => Caption; set => Caption = value; }

        public string DisplayName { get => Caption; set => Caption = value; }

        public string ControlCaption { get => Caption; set => Caption = value; }

        public string DisplayValue { get => Caption; set => Caption = value; }

        public int CaptionWidth { get; set; }

        public Color CaptionColor { get; set; } = SystemColors.ControlText;

        public Color TitleColor { get => CaptionColor; set => CaptionColor = value; }

        public Color DisplayNameColor { get => CaptionColor; set => CaptionColor = value; }

        public Color FillColor { get => CaptionColor; set => CaptionColor = value; }

        public Color ValueColor { get; set; } = SystemColors.ControlText;

        public Color TextColor { get => ValueColor; set => ValueColor = value; }

        public Color ControlColour { get => ValueColor; set => ValueColor = value; }

        public string Units { get; set; }

        public string UnitText { get => Units; set => Units = value; }

        public string Suffix { get => Units; set => Units = value; }

        public Color UnitColor { get; set; } = SystemColors.ControlText;

        public Color UnitsColour { get => UnitColor; set => UnitColor = value; }

        public Color SuffixColor { get => UnitColor; set => UnitColor = value; }

        public bool ShowUnit { get; set; } = true;

        public bool ShowUnits { get => ShowUnit; set => ShowUnit = value; }

        public int DecimalPlaces { get; set; }

        public int Precision { get => DecimalPlaces; set => DecimalPlaces = value; }

        public double Increment { get; set; } = 1;

        public double Step { get => Increment; set => Increment = value; }

        public double Resolution { get => Increment; set => Increment = value; }

        public ItemCache<double> Limits { get; set; }

        public bool UseLimits { get; set; }

        public bool AllowEdit { get; set; }

        public bool Editable { get => AllowEdit; set => AllowEdit = value; }

        public bool IsEditable { get => AllowEdit; set => AllowEdit = value; }

        public bool ValueEditable { get => AllowEdit; set => AllowEdit = value; }

        public bool Selectable { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }

        public bool ShowBorder { get; set; }

        public bool Framed { get => ShowBorder; set => ShowBorder = value; }

        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        public Color FrameColor { get => BorderColor; set => BorderColor = value; }

        public Color HighlightColour { get; set; } = SystemColors.Highlight;

        public bool ShowValue { get; set; } = true;

        public bool ShowScale { get; set; }

        public bool AutoFit { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle area = ClientRectangle;
            if (CaptionWidth > 0)
            {
                TextRenderer.DrawText(e.Graphics, Caption, Font, new Rectangle(0, 0, CaptionWidth, Height), CaptionColor, TextFormatFlags.VerticalCenter);
                area = new Rectangle(CaptionWidth, 0, Width - CaptionWidth, Height);
            }
            else if (!string.IsNullOrEmpty(Caption))
            {
                TextRenderer.DrawText(e.Graphics, Caption, Font, new Point(2, 2), CaptionColor);
                area = new Rectangle(0, Font.Height + 2, Width, Height - Font.Height - 2);
            }
            if (ShowUnit && !string.IsNullOrEmpty(Units))
            {
                int unitWidth = TextRenderer.MeasureText(Units, Font).Width;
                TextRenderer.DrawText(e.Graphics, Units, Font, new Rectangle(area.Right - unitWidth, area.Top, unitWidth, area.Height), UnitColor, TextFormatFlags.VerticalCenter);
                area.Width -= unitWidth;
            }
            if (ShowValue)
            {
                TextFormatFlags align = alignment == ImageAlignment.Left ? TextFormatFlags.Left : alignment == ImageAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Right;
                TextRenderer.DrawText(e.Graphics, valueText ?? value.ToString("F" + DecimalPlaces), Font, area, ValueColor, align | TextFormatFlags.VerticalCenter);
            }
            if (ShowBorder)
            {
                using (Pen pen = new Pen(BorderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        protected override bool IsInputKey(Keys keyData) => keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                StepValue(e.KeyCode == Keys.Up ? 1 : -1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Selectable)
            {
                Focus();
            }
            StepValue(e.Y < Height / 2 ? 1 : -1);
        }

        private void StepValue(int direction)
        {
            if (!AllowEdit || !Enabled)
            {
                return;
            }
            double next = value + direction * Increment;
            if (Limits != null)
            {
                next = Math.Max(Limits.Min, Math.Min(Limits.Max, next));
            }
            Value = next;
            ValueText = next.ToString("F" + DecimalPlaces);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
