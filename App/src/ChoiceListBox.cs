using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Checked list whose items can be disabled (only code can change their check state); raises
    /// ItemChecked with the item's index and new state.
    /// </summary>
    public class ChoiceListBox : CheckedListBox
    {
        public delegate void ItemCheckedHandler(object sender, ItemCheckedEventArgs e);

        public class ItemCheckedEventArgs : EventArgs
        {
            public ItemCheckedEventArgs(int index, bool isChecked)
            {
                Index = index;
                Checked = isChecked;
            }

            public int Index { get; }

            public bool Checked { get; }
        }

        private readonly HashSet<int> disabled = new HashSet<int>();
        private bool settingCheck;

        public ChoiceListBox(IContainer container)
        {
            container.Add(this);
        }

        public event ItemCheckedHandler ItemChecked;

        public Font ItemFont { get => Font; set => Font = value; }

        public bool ShowLines { get; set; }

        public int LastClickedIndex { get; set; }

        /// <summary>Adds an item, ticked when isChecked; whether it is enabled is set apart.</summary>
        public void AddItem(string text, bool isChecked)
        {
            Items.Add(text, isChecked);
        }

        public void ClearItems()
        {
            Items.Clear();
            disabled.Clear();
        }

        public void SetItemEnabled(int index, bool enabled)
        {
            if (enabled)
            {
                disabled.Remove(index);
            }
            else
            {
                disabled.Add(index);
            }
        }

        public new void SetItemChecked(int index, bool value)
        {
            settingCheck = true;
            base.SetItemChecked(index, value);
            settingCheck = false;
        }

        public new void RefreshItems() => base.RefreshItems();

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (!settingCheck && disabled.Contains(ice.Index))
            {
                ice.NewValue = ice.CurrentValue;
            }
            base.OnItemCheck(ice);
            if (ice.NewValue != ice.CurrentValue)
            {
                ItemChecked?.Invoke(this, new ItemCheckedEventArgs(ice.Index, ice.NewValue == CheckState.Checked));
            }
        }
    }
}
