using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Asks the operator for the coding method and the injectors to code, offering the injectors
    /// selected in the program.
    /// </summary>
    public sealed class SessionState3 : Form
    {
        private readonly ComboBox methodBox = new ComboBox { Dock = DockStyle.Top };

        private readonly CheckedListBox itemBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public SessionState3()
        {
            Button okButton = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            this.Controls.Add(this.itemBox);
            this.Controls.Add(this.methodBox);
            this.Controls.Add(okButton);
            this.AcceptButton = okButton;
        }

        public string SelectedMethod => this.methodBox.Text;

        public IEnumerable<string> SelectedItems => this.itemBox.CheckedItems.Cast<string>().ToList();

        public int ShowDialog(int machine)
        {
            this.itemBox.Items.Clear();
            foreach (string injector in AppState.SelectedInjectors)
            {
                this.itemBox.Items.Add(injector, true);
            }
            return (int)this.ShowDialog();
        }
    }
}
