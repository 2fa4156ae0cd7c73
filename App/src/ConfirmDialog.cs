using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// A message box as a form: message, title, buttons and icon. When it closes, its result goes
    /// to the callback, if one was given.
    /// </summary>
    public class ConfirmDialog : Form
    {
        private static readonly DialogResult[][] buttonSets =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel },
        };

        private static readonly Icon[] icons = { null, SystemIcons.Error, SystemIcons.Question, SystemIcons.Warning, SystemIcons.Information };

        private readonly string message;

        private readonly ConfirmCallback callback;

        private readonly PictureBox picture = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(12) };

        public ConfirmDialog(string message, string title, ConfirmCallback callback, DialogButtons buttons, Category category)
        {
            this.message = message;
            this.callback = callback;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            picture.Image = icons[(int)category]?.ToBitmap();
            TableLayoutPanel table = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, Dock = DockStyle.Fill };
            table.Controls.Add(picture, 0, 0);
            table.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(12) }, 1, 0);
            FlowLayoutPanel bar = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            foreach (DialogResult result in buttonSets[(int)buttons])
            {
                bar.Controls.Add(new Button { Text = result.ToString(), DialogResult = result });
            }
            AcceptButton = (IButtonControl)bar.Controls[0];
            CancelButton = (IButtonControl)bar.Controls[bar.Controls.Count - 1];
            table.Controls.Add(bar, 1, 1);
            Controls.Add(table);
        }

        public delegate void ConfirmCallback(ConfirmDialog dialog, DialogResult result);

        public enum DialogButtons
        {
            OK,
            OKCancel,
            AbortRetryIgnore,
            YesNoCancel,
            YesNo,
            RetryCancel,
            Ok = OK
        }

        public enum Category
        {
            None,
            Error,
            Question,
            Warning,
            Information
        }

        /// <summary>
        /// Writes the title and message to the program's log.
        /// </summary>
        public void Log()
        {
            Logger.GetInstance(null).Write(Text, message);
        }

        /// <summary>
        /// Shows the dialog without waiting, with the given picture in place of the icon and the
        /// given background.
        /// </summary>
        public void Show(Image image, Image background)
        {
            picture.Image = image;
            BackgroundImage = background;
            Show();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            callback?.Invoke(this, DialogResult);
        }
    }
}
