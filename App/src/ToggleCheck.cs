using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>Check box that raises Changed when its check state changes.</summary>
    public class ToggleCheck : CheckBox
    {
        public delegate void ChangedHandler(EventArgs e);

        public event ChangedHandler Changed;

        public Image IndicatorImage { get => Image; set => Image = value; }

        public Image CheckImage { get => Image; set => Image = value; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            Changed?.Invoke(e);
        }
    }
}
