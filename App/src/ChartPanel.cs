using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Context menu of the step list: the step's name (Enter renames it), move up/down/to,
    /// duplicate, delete, the zoom mode and help, followed by the categories and items added by
    /// the page. The state shown is set by the page before each Show.
    /// </summary>
    public class ChartPanel : ContextMenuStrip
    {
        private readonly ToolStripTextBox nameBox = new ToolStripTextBox();
        private readonly ToolStripMenuItem moveUp;
        private readonly ToolStripMenuItem moveDown;
        private readonly ToolStripMenuItem moveTo = new ToolStripMenuItem("Move to");
        private readonly ToolStripMenuItem zoom;

        public ChartPanel()
        {
            nameBox.KeyDown += OnNameKeyDown;
            moveUp = new ToolStripMenuItem("Move up", null, (s, e) => MoveUpRequested?.Invoke(this, e));
            moveDown = new ToolStripMenuItem("Move down", null, (s, e) => MoveDownRequested?.Invoke(this, e));
            zoom = new ToolStripMenuItem("Zoom", null, (s, e) => ModeChanged?.Invoke(this, e));
            Items.AddRange(new ToolStripItem[]
            {
                nameBox, moveUp, moveDown, moveTo,
                new ToolStripMenuItem("Duplicate", null, (s, e) => DocumentActionRequested?.Invoke()),
                new ToolStripMenuItem("Delete", null, (s, e) => ExportRequested?.Invoke(this, e)),
                zoom,
                new ToolStripMenuItem("Help", null, (s, e) => AboutRequested?.Invoke(this, e)),
                new ToolStripSeparator()
            });
        }

        public event EventHandler MoveUpRequested;

        public event EventHandler MoveDownRequested;

        public event EventHandler ExportRequested;

        public event EventHandler AboutRequested;

        public event EventHandler ModeChanged;

        public event Action<int> ItemSelected;

        public event Action<string> DocumentNameChanged;

        public event Action DocumentActionRequested;

        /// <summary>The last index of the list; "Move to" offers 0..ItemCount.</summary>
        public int ItemCount { get; set; }

        public int SelectedIndex { get; set; }

        /// <summary>True when the step's name is shown for renaming.</summary>
        public bool Caption { get; set; }

        public bool Checked { get; set; }

        public string Description { get; set; }

        public void AddCategory(string name, Image image, bool enabled, bool visible)
        {
            Items.Add(new ToolStripMenuItem(name, image) { Enabled = enabled, Available = visible });
        }

        public void AddItem(string category, string text, Image image, bool enabled, bool visible, EventHandler click)
        {
            foreach (ToolStripItem item in Items)
            {
                if (item is ToolStripMenuItem menu && menu.Text == category)
                {
                    menu.DropDownItems.Add(new ToolStripMenuItem(text, image, click) { Enabled = enabled, Available = visible });
                    return;
                }
            }
        }

        public void Show(Control owner, object source, Point position) => Show(source as Control ?? owner, position);

        protected override void OnOpening(CancelEventArgs e)
        {
            nameBox.Text = Description;
            nameBox.Available = Caption;
            moveUp.Enabled = SelectedIndex > 0;
            moveDown.Enabled = SelectedIndex < ItemCount;
            zoom.Checked = Checked;
            moveTo.DropDownItems.Clear();
            for (int i = 0; i <= ItemCount; i++)
            {
                int index = i;
                moveTo.DropDownItems.Add((i + 1).ToString(), null, (s, a) => ItemSelected?.Invoke(index));
            }
            base.OnOpening(e);
        }

        private void OnNameKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Close();
                DocumentNameChanged?.Invoke(nameBox.Text);
            }
        }
    }
}
