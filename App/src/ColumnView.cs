using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// One-column list of rows with a single selection; a row's state colours it and its status
    /// picks its icon (ImageIndex).
    /// </summary>
    public class ColumnView : ListView
    {
        public enum RowState { Normal, Current, Hidden }

        public enum RowMode { Normal, Current }

        private readonly ColumnHeader column = new ColumnHeader();
        private Font headerFont;

        public ColumnView(IContainer container)
        {
            container.Add(this);
            View = View.Details;
            FullRowSelect = true;
            OwnerDraw = true;
            Columns.Add(column);
        }

        public event EventHandler SelectionChanged { add => SelectedIndexChanged += value; remove => SelectedIndexChanged -= value; }

        public event MouseEventHandler ItemMouseUp { add => MouseUp += value; remove => MouseUp -= value; }

        public int SelectedIndex
        {
            get => SelectedIndices.Count > 0 ? SelectedIndices[0] : -1;
            set
            {
                SelectedIndices.Clear();
                if (value >= 0 && value < Items.Count)
                {
                    Items[value].Selected = true;
                }
            }
        }

        public Font ItemFont { get => Font; set => Font = value; }

        public Font HeaderFont { get => headerFont ?? Font; set { headerFont = value; Invalidate(); } }

        public bool ShowHeader { get => HeaderStyle != ColumnHeaderStyle.None; set => HeaderStyle = value ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None; }

        public bool ShowGridLines { get => GridLines; set => GridLines = value; }

        public bool GridVisible { get => GridLines; set => GridLines = value; }

        public bool AllowSorting { get => Sorting != SortOrder.None; set => Sorting = value ? SortOrder.Ascending : SortOrder.None; }

        /// <summary>Row height, set through a one-pixel-wide image list.</summary>
        public int ItemHeight
        {
            get => SmallImageList?.ImageSize.Height ?? Font.Height;
            set => SmallImageList = new ImageList { ImageSize = new Size(1, value) };
        }

        public void AddItem(string text) => Items.Add(text);

        public void AddRow(string text) => AddItem(text);

        public new void Clear() => Items.Clear();

        public void SetItemText(int row, string text) => Items[row].Text = text;

        /// <summary>A row that the list has not been given yet (see AddRow) is left as it is.</summary>
        public void SetRowIcon(int row, Callback status)
        {
            if (row < Items.Count)
            {
                Items[row].ImageIndex = (int)status;
            }
        }

        public void SetRowStatus(int row, Callback status) => SetRowIcon(row, status);

        public void SetRowMode(int row, RowMode mode) => SetRowState(row, (RowState)mode);

        public void SetRowState(int row, RowState state)
        {
            if (row >= Items.Count)
            {
                return;
            }
            Items[row].BackColor = state == RowState.Current ? SystemColors.Highlight : BackColor;
            Items[row].ForeColor = state == RowState.Current ? SystemColors.HighlightText : state == RowState.Hidden ? SystemColors.GrayText : ForeColor;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            column.Width = ClientSize.Width;
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, e.Header.Text, HeaderFont, e.Bounds, ForeColor, TextFormatFlags.VerticalCenter);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e) => e.DrawDefault = true;

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e) => e.DrawDefault = true;
    }
}
