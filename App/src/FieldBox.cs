using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Field button: shows its state image, a caption label and the value text with its unit (the
    /// hint text while the value is empty). A toggle field keeps its pressed state on click, and a
    /// click on an editable field opens an editor for its value.
    /// Descriptor, Style and Mode name one setting: the object that describes the field.
    /// </summary>
    public class FieldBox : Button
    {
        public enum ButtonDisplayMode { Value, Caption, CaptionAndValue }

        private readonly ToolTip toolTip = new ToolTip();
        private string value;
        private bool toggled;
        private TextBox editor;

        public event EventHandler ValueChanged;

        public event EventHandler DataChanged { add => ValueChanged += value; remove => ValueChanged -= value; }

        /// <summary>Setting a different text raises ValueChanged.</summary>
        public string Value
        {
            get => value;
            set
            {
                if (value != this.value)
                {
                    this.value = value;
                    Invalidate();
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public string ValueText { get => Value; set => Value = value; }

        public double DisplayText { set => Value = value.ToString(); }

        public string HintText { get; set; }

        public string Caption { get; set; }

        public string LabelText { get => Caption; set => Caption = value; }

        public string UnitText { get; set; }

        public string Tooltip { get => toolTip.GetToolTip(this); set => toolTip.SetToolTip(this, value); }

        public object Descriptor { get; set; }

        public object Style { get => Descriptor; set => Descriptor = value; }

        public object Mode { get => Descriptor; set => Descriptor = value; }

        public object Source { get; set; }

        public ButtonDisplayMode DisplayMode { get; set; }

        public Image[] StateImages { get; set; }

        public Image[] Images { get => StateImages; set => StateImages = value; }

        public ItemCache<double> Limits { get; set; }

        public ItemCache<double> Range { get => Limits; set => Limits = value; }

        public int Index { get; set; }

        public int Order { get => Index; set => Index = value; }

        public int DecimalPlaces { get; set; }

        public int Decimals { get => DecimalPlaces; set => DecimalPlaces = value; }

        public double Step { get; set; }

        public double Factor { get; set; }

        public double BaseValue { get; set; }

        public double LabelOffset { get; set; }

        public double ImageOffset { get; set; }

        public double CornerRadius { get; set; }

        public double BorderWidth { get => FlatAppearance.BorderSize; set => FlatAppearance.BorderSize = (int)value; }

        public bool AllowEdit { get; set; }

        public bool IsReadOnly { get => !AllowEdit; set => AllowEdit = !value; }

        public bool ReadOnly { get => !AllowEdit; set => AllowEdit = !value; }

        public bool AllowEmpty { get; set; }

        public bool IsRequired { get; set; }

        public bool IsToggle { get; set; }

        public bool AllowToggle { get => IsToggle; set => IsToggle = value; }

        public bool IsFlat { get => FlatStyle == FlatStyle.Flat; set => FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }

        public bool ShowLabel { get; set; } = true;

        public bool ShowBorder { get; set; }

        public bool ShowFrame { get => ShowBorder; set => ShowBorder = value; }

        public bool ShowBar { get; set; }

        public bool ShowButtons { get; set; }

        public bool ShowImage { get; set; }

        public bool AutoFit { get; set; }

        public Color BaseColor { get => BackColor; set => BackColor = value; }

        public Color BorderColor { get => FlatAppearance.BorderColor; set => FlatAppearance.BorderColor = value; }

        public Color FrameColor { get => BorderColor; set => BorderColor = value; }

        public Color HoverColor { get => FlatAppearance.MouseOverBackColor; set => FlatAppearance.MouseOverBackColor = value; }

        public Color PressedColor { get => FlatAppearance.MouseDownBackColor; set => FlatAppearance.MouseDownBackColor = value; }

        public Color FocusColor { get => FlatAppearance.CheckedBackColor; set => FlatAppearance.CheckedBackColor = value; }

        public Color LabelColor { get; set; } = SystemColors.ControlText;

        public Color ValueColor { get; set; } = SystemColors.ControlText;

        public Color TextColor { get => ValueColor; set => ValueColor = value; }

        public Color UnitColor { get; set; } = SystemColors.ControlText;

        protected override void OnClick(EventArgs e)
        {
            if (IsToggle)
            {
                toggled = !toggled;
                Invalidate();
            }
            if (AllowEdit && editor == null)
            {
                Edit();
            }
            base.OnClick(e);
        }

        /// <summary>
        /// Opens a text box over the field with its value. Enter, or leaving the box, takes the
        /// number typed, held within Limits, as the new Value; Escape, or text that is no number,
        /// keeps the old one.
        /// </summary>
        private void Edit()
        {
            editor = new TextBox { Text = value, Dock = DockStyle.Fill };
            editor.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    EndEdit(e.KeyCode == Keys.Enter);
                }
            };
            editor.Leave += (sender, e) => EndEdit(true);
            Controls.Add(editor);
            editor.Focus();
        }

        private void EndEdit(bool accept)
        {
            TextBox box = editor;
            if (box == null)
            {
                return;
            }
            editor = null;
            string typed = box.Text;
            Controls.Remove(box);
            box.Dispose();
            if (accept && double.TryParse(typed, out double number))
            {
                Value = (Limits == null ? number : Math.Max(Limits.Low, Math.Min(Limits.High, number))).ToString();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int state = !Enabled ? 3 : toggled ? 1 : 0;
            Image image = StateImages != null && state < StateImages.Length ? StateImages[state] : null;
            if (image != null)
            {
                e.Graphics.DrawImage(image, ClientRectangle);
            }
            if (ShowLabel)
            {
                TextRenderer.DrawText(e.Graphics, Caption, Font, new Point(2, (int)LabelOffset), LabelColor);
            }
            string shown = string.IsNullOrEmpty(value) ? HintText : value;
            Size valueSize = TextRenderer.MeasureText(shown ?? "", Font);
            Point at = new Point(Width - valueSize.Width - 4, Height - valueSize.Height - 2);
            if (!string.IsNullOrEmpty(UnitText))
            {
                int unitWidth = TextRenderer.MeasureText(UnitText, Font).Width;
                at.X -= unitWidth;
                TextRenderer.DrawText(e.Graphics, UnitText, Font, new Point(Width - unitWidth - 2, at.Y), UnitColor);
            }
            TextRenderer.DrawText(e.Graphics, shown, Font, at, ValueColor);
        }
    }
}
