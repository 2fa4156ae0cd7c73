using System.Windows.Forms;

namespace App
{
    /// <summary>Push button that latches (stays down until pressed again) when Latching is set.</summary>
    public class OptionButton : CheckBox
    {
        public OptionButton()
        {
            Appearance = Appearance.Button;
            AutoCheck = false;
        }

        public uint ButtonId { get; set; }

        public bool Latching { get => AutoCheck; set => AutoCheck = value; }

        public bool Selectable { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }

        public bool ShowFrame { get => FlatAppearance.BorderSize > 0; set => FlatAppearance.BorderSize = value ? 1 : 0; }
    }
}
