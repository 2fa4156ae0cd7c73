/*
 * Handles the main form's commands on the step list in AppState. Most buttons create an item from
 * PrimaryRegistry.Instance by a string id and pass it to ExecuteCommand, which inserts it at the
 * selected index and calls UpdateStatus. UpdateStatus runs PruneItems first; PruneItems uses
 * FindMatchingItem to decide whether EmissionsTest or CalcBridge items are dropped, and then the
 * view is reset, reloaded and rebound. The move, rename and removal handlers change AppState.Items
 * and AppState.Context.SelectedIndex directly and end with UpdateStatus, so AppState holds the
 * list and selection these methods share.
 */
namespace App
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed partial class MainForm2 : BaseForm
    {
        /// <summary>
        /// Fills contextMenu from AppState and document, then shows it at a point built from
        /// looked-up values, not from location.
        /// </summary>
        private void ShowContextMenu(object sender, MouseEventArgs e)
        {
            // OnSelectionChanged runs before any menu field is read from AppState.
            OnSelectionChanged(sender, Holder111.Invoke());
            contextMenu.ItemCount = AppState.Items.LastIndex;
            contextMenu.SelectedIndex = AppState.Context.SelectedIndex;
            contextMenu.Caption = InstanceHolder0712.Invoke(document?.Code, StringTable.GetString(56401));
            contextMenu.Checked = isChecked;
            // A null document and a null Name both fall back to an empty string before Translate.
            contextMenu.Description = Converter2.Translate(document?.Name ?? string.Empty);
            Point location = default;
            Holder0432.Invoke(ref location, ResourceLookup.GetFlag(64676), ResourceLookup.GetFlag(64680));
            PointHolder.Call(itemList, location);
            InstanceHolder116.Invoke(ref location, StaticHolder53.Invoke(ref location) - ResourceLookup.GetFlag(64684));
            contextMenu.Show(this, sender, new Point(ResourceLookup.GetFlag(64688), ResourceLookup.GetFlag(64692)));
        }

        /// <summary>
        /// Pruning comes before ResetView and ReloadPageItems, so the reload reads the list after
        /// removals and the move-to-end are done.
        /// </summary>
        private void UpdateStatus()
        {
            bool pruned = PruneItems();
            AppState.Context.ResetView();
            ReloadPageItems();
            RefreshBindings();
            // Modified is true when the looked-up flag is nonzero.
            AppState.Modified = ResourceLookup.GetFlag(64696) != 0;
        }

        /// <summary>
        /// Scans indexes from a looked-up start up to LastIndex inclusive, stepping by a looked-up
        /// amount, and tests each item against the PageSource type handle through
        /// SingletonHolder1332. It returns one looked-up flag at the first match and another when
        /// nothing matches.
        /// </summary>
        public static bool FindMatchingItem()
        {
            for (int index = ResourceLookup.GetFlag(64700); index <= AppState.Items.LastIndex; index += ResourceLookup.GetFlag(64708))
            {
                if (SingletonHolder1332.Invoke(InstanceHolder076.Call(AppState.Items.GetItem(index)), SingletonHolder0772.Invoke(typeof(PageSource).TypeHandle)))
                {
                    return ResourceLookup.GetFlag(64704) != 0;
                }
            }

            return ResourceLookup.GetFlag(64712) != 0;
        }

        /// <summary>
        /// Removes items in two cases. If hasPageSource is true, EmissionsTest items go and
        /// CalcBridge items stay; if it is false, the reverse. For example, with hasPageSource
        /// true, [A, EmissionsTest, CalcBridge] becomes [A, CalcBridge].
        /// </summary>
        private bool PruneItems()
        {
            // Saved before any removal so the second pass can put the selection back.
            int selectedIndex = AppState.Context.SelectedIndex;
            bool hasPageSource = FindMatchingItem();
            int index;
            // Runs from LastIndex downward, so RemoveAt never shifts an item that has not been
            // visited yet.
            for (index = AppState.Items.LastIndex; index >= ResourceLookup.GetFlag(64724); index -= ResourceLookup.GetFlag(64720))
            {
                // Reaching RemoveAt needs either EmissionsTest with hasPageSource, or CalcBridge
                // without it; every other item continues.
                if (!(SingletonHolder1332.Invoke(InstanceHolder076.Call(AppState.Items.GetItem(index)), SingletonHolder0772.Invoke(typeof(EmissionsTest).TypeHandle)) & hasPageSource))
                {
                    if (!SingletonHolder1332.Invoke(InstanceHolder076.Call(AppState.Items.GetItem(index)), SingletonHolder0772.Invoke(typeof(CalcBridge).TypeHandle)) || hasPageSource)
                    {
                        continue;
                    }
                }

                bool removed = AppState.Items.RemoveAt(index);
            }

            // Finds the first remaining EmissionsTest or CalcBridge item, moves it to LastIndex
            // and returns at once, so at most one item is moved per call.
            int position = ResourceLookup.GetFlag(64728);
            while (position <= AppState.Items.LastIndex)
            {
                if (SingletonHolder1332.Invoke(InstanceHolder076.Call(AppState.Items.GetItem(position)), SingletonHolder0772.Invoke(typeof(EmissionsTest).TypeHandle)) || SingletonHolder1332.Invoke(InstanceHolder076.Call(AppState.Items.GetItem(position)), SingletonHolder0772.Invoke(typeof(CalcBridge).TypeHandle)))
                {
                    // The item is selected first because Move takes its source index from
                    // SelectedIndex.
                    bool selected = AppState.Context.Select(position);
                    bool moved = AppState.Items.Move(AppState.Context.SelectedIndex, AppState.Items.LastIndex);
                    // Restores the saved number, not the item, so removals above it can make it
                    // point at a different item.
                    AppState.Context.Select(selectedIndex);
                    return ResourceLookup.GetFlag(64732) != 0;
                }

                position += ResourceLookup.GetFlag(64736);
            }

            return ResourceLookup.GetFlag(64740) != 0;
        }

        private void ClearPlaceholder()
        {
        }

        /// <summary>
        /// The item goes in at the current SelectedIndex; a step with no source takes
        /// AppState.Items.CurrentSource.
        /// </summary>
        private void ExecuteCommand(StateSnapshot item)
        {
            SingletonHolder0512.Call(item, ResourceLookup.GetFlag(64744) != 0);
            AppState.Items.Insert(AppState.Context.SelectedIndex, item);
            TestStep step = item as TestStep;
            if (!step.HasSource)
            {
                step.Source = AppState.Items.CurrentSource;
            }

            // The list gets the new step's row before the selection moves onto the step.
            ReloadPageItems();
            // UpdateStatus prunes again, so an inserted EmissionsTest or CalcBridge item can be
            // removed or moved to the end straight away.
            UpdateStatus();
        }

        /// <summary>
        /// Like the handlers below it, this one differs only in the string id passed to Create.
        /// </summary>
        private void OnNewItemClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56418)));
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56425)));
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56432)));
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(25146)));
        }

        private void OnUndoClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(25155)));
        }

        private void OnRedoClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56401)));
        }

        private void OnCopyClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56439)));
        }

        private void OnPasteClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56462)));
        }

        private void OnCutClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56481)));
        }

        private void OnSelectAllClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(54544)));
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56490)));
        }

        private void OnRenameClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56501)));
        }

        private void OnPrintClick(object sender, EventArgs e)
        {
            ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(56522)));
        }

        /// <summary>
        /// The item is created and inserted only when PruneItems returns false.
        /// </summary>
        private void OnMoveFirstClick(object sender, EventArgs e)
        {
            if (!PruneItems())
            {
                ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(19753)));
            }
        }

        private void OnMoveLastClick(object sender, EventArgs e)
        {
            if (!PruneItems())
            {
                ExecuteCommand(PrimaryRegistry.Instance.Create(StringTable.GetString(19718)));
            }
        }

        private void OnMoveDownClick(object sender, EventArgs e)
        {
            // After the move, the selection shifts by a looked-up amount, and UpdateStatus then
            // refreshes the list.
            bool moved = AppState.Items.MoveDown(AppState.Context.SelectedIndex);
            bool selected = AppState.Context.Select(AppState.Context.SelectedIndex + ResourceLookup.GetFlag(64748));
            UpdateStatus();
        }

        private void OnMoveUpClick(object sender, EventArgs e)
        {
            bool moved = AppState.Items.MoveUp(AppState.Context.SelectedIndex);
            bool selected = AppState.Context.Select(AppState.Context.SelectedIndex - ResourceLookup.GetFlag(64752));
            UpdateStatus();
        }

        private void OnExportRequested(object sender, EventArgs e)
        {
            // Does nothing unless Entries.Count exceeds the looked-up threshold.
            if (AppState.Items.Entries.Count > ResourceLookup.GetFlag(64756))
            {
                TestStep step = AppState.Items.GetItem(AppState.Context.SelectedIndex) as TestStep;
                // The message is put together from translated text, the step's name and the
                // selected index, with slot positions and array size coming from looked-up values.
                string[] parts = new string[ResourceLookup.GetFlag(64760)];
                parts[ResourceLookup.GetFlag(64764)] = Converter2.Translate(StringTable.GetString(56547));
                parts[ResourceLookup.GetFlag(64768)] = StringTable.GetString(56562);
                parts[ResourceLookup.GetFlag(64772)] = step.Name;
                parts[ResourceLookup.GetFlag(64776)] = StringTable.GetString(56567);
                string[] target = parts;
                int slot = ResourceLookup.GetFlag(64780);
                int index = AppState.Context.SelectedIndex;
                // Gets a copy of SelectedIndex, so passing it by ref cannot change the selection
                // itself.
                target[slot] = InstanceHolder0332.Invoke(ref index);
                parts[ResourceLookup.GetFlag(64784)] = StringTable.GetString(56576);
                ConfirmDialog dialog = new ConfirmDialog(ArgumentList.Invoke(parts), Converter2.Translate(StringTable.GetString(56547)), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(64788), (ConfirmDialog.Category)ResourceLookup.GetFlag(64792));
                InstanceHolder011.Call(dialog);
                DialogResult result = SingletonHolder0522.Call(dialog);
                // Removal happens only when StaticHolder10's result for the dialog equals the
                // looked-up value; the selection then moves back by a looked-up amount.
                if ((int)StaticHolder10.Call(dialog) == ResourceLookup.GetFlag(64796))
                {
                    bool removed = AppState.Items.RemoveAt(AppState.Context.SelectedIndex);
                    AppState.Context.Select(AppState.Context.SelectedIndex - ResourceLookup.GetFlag(64800));
                    UpdateStatus();
                }
            }
        }

        private void OnAboutClick(object sender, EventArgs e)
        {
            ClientOptions.ShowTopic(StringTable.GetString(38117));
        }

        private void OnModeChanged(object sender, EventArgs e)
        {
            // Zoom is set from a looked-up value cast to ZoomMode before the topic is shown.
            AppState.Zoom = (AppState.ZoomMode)ResourceLookup.GetFlag(64804);
            bool shown = ClientOptions.ShowTopic(StringTable.GetString(23835));
        }

        /// <summary>
        /// Moves the selected item to index, selects that index, and then refreshes.
        /// </summary>
        private void SelectItemAt(int index)
        {
            bool moved = AppState.Items.Move(AppState.Context.SelectedIndex, index);
            bool selected = AppState.Context.Select(index);
            UpdateStatus();
        }

        /// <summary>
        /// The caption is set before UpdateStatus so the refresh sees the new name.
        /// </summary>
        private void SetDocumentName(string name)
        {
            document.Caption = name;
            UpdateStatus();
        }

        private void RunDocumentAction()
        {
            // A clone of document goes through the same insert-and-refresh path as the command
            // buttons.
            ExecuteCommand(document.Clone(document));
        }
    }
}
