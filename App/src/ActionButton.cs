using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>Button with a row of lamps along its bottom edge, one per condition flag.</summary>
    public class ActionButton : Button
    {
        private readonly bool[] lamps = new bool[8];

        public bool ItemsVisible { get => lamps[0]; set => SetLamp(0, value); }

        public bool ItemsFocused { get => lamps[1]; set => SetLamp(1, value); }

        public bool ItemsEnabled { get => lamps[2]; set => SetLamp(2, value); }

        public bool Ready { get => lamps[3]; set => SetLamp(3, value); }

        public bool Option1 { get => lamps[4]; set => SetLamp(4, value); }

        public bool Option2 { get => lamps[5]; set => SetLamp(5, value); }

        public bool Option3 { get => lamps[6]; set => SetLamp(6, value); }

        public bool Option4 { get => lamps[7]; set => SetLamp(7, value); }

        private void SetLamp(int index, bool on)
        {
            lamps[index] = on;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Width / (2 * lamps.Length);
            for (int i = 0; i < lamps.Length; i++)
            {
                e.Graphics.FillEllipse(lamps[i] ? Brushes.LimeGreen : Brushes.DimGray, (2 * i + 1) * Width / (2 * lamps.Length) - size / 2, Height - size - 3, size, size);
            }
        }
    }
}
