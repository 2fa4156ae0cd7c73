using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Wait window shown at a screen position while a coder runs; disposing it closes it.
    /// </summary>
    public sealed class BusyForm : Form
    {
        public BusyForm(Point location)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = location;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.UseWaitCursor = true;
            this.Show();
            this.Update();
        }
    }
}
