using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Row (or column) of option buttons, one per item text; clicking one selects it and raises
    /// SelectionChanged. SelectedValue is the number the selected text starts with.
    /// </summary>
    public class ButtonBar : Control
    {
        public enum ListPanelMode { Horizontal, Vertical }

        private string[] items = new string[0];
        private int selectedIndex = -1;

        public ButtonBar()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public event EventHandler SelectionChanged;

        public string[] Items { get => items; set { items = value ?? new string[0]; Invalidate(); } }

        public string[] Options => Items;

        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (value != selectedIndex)
                {
                    selectedIndex = value;
                    Invalidate();
                    SelectionChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public string SelectedText
        {
            get => selectedIndex >= 0 && selectedIndex < items.Length ? items[selectedIndex] : string.Empty;
            set => SelectedIndex = Array.IndexOf(items, value);
        }

        public double SelectedValue => double.TryParse(Regex.Match(SelectedText ?? string.Empty, @"^\s*[-+]?\d+([.,]\d+)?").Value, out double v) ? v : 0;

        public string Unit { get; set; }

        public object Descriptor { get; set; }

        public ListPanelMode DisplayMode { get; set; }

        public bool Expanded { get; set; }

        public int ItemHeight { get; set; }

        public Image[] StateImages { get; set; }

        public Color BaseColor { get; set; } = SystemColors.Control;

        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        public Color SelectionColor { get; set; } = SystemColors.Highlight;

        private Rectangle Cell(int index)
        {
            if (DisplayMode == ListPanelMode.Vertical)
            {
                int h = ItemHeight > 0 ? ItemHeight : Height / Math.Max(1, items.Length);
                return new Rectangle(0, index * h, Width - 1, h - 1);
            }
            int w = Width / Math.Max(1, items.Length);
            return new Rectangle(index * w, 0, w - 1, Height - 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush face = new SolidBrush(BaseColor))
            using (Brush selection = new SolidBrush(SelectionColor))
            using (Pen border = new Pen(BorderColor))
            {
                for (int i = 0; i < items.Length; i++)
                {
                    Rectangle cell = Cell(i);
                    int state = i == selectedIndex ? 1 : 0;
                    e.Graphics.FillRectangle(state == 1 ? selection : face, cell);
                    if (StateImages != null && state < StateImages.Length && StateImages[state] != null)
                    {
                        e.Graphics.DrawImage(StateImages[state], cell);
                    }
                    e.Graphics.DrawRectangle(border, cell);
                    TextRenderer.DrawText(e.Graphics, items[i], Font, cell, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < items.Length; i++)
            {
                if (Cell(i).Contains(e.Location))
                {
                    SelectedIndex = i;
                }
            }
        }
    }
}
