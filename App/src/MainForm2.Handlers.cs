namespace App
{
    public sealed partial class MainForm2 : BaseForm
    {
        private void HandleValueChanged(object sender, System.EventArgs e)
        {
            if (document != null)
            {
                // Edits are dropped while the context is running or busy, so a test in progress
                // never sees its step change.
                if (!AppState.CurrentContext.IsRunning && !AppState.CurrentContext.IsBusy)
                {
                    // When a sheet is selected, the start date goes into its cell. The step's own
                    // StartDate is written only when there is no sheet.
                    if (recordList != null)
                    {
                        // A ref local to the selected cell, so assigning Value writes into the
                        // stored element rather than a copy. SelectedIndex must lie within Cells.
                        ref Sheet.Cell cell = ref recordList.Cells[recordList.SelectedIndex];
                        cell.Value = new ChangeNotice(Holder051.Invoke(startDateBox.Value), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(63924));
                    }
                    else if (document.HasStartDate)
                    {
                        document.StartDate = new ChangeNotice(Holder051.Invoke(startDateBox.Value), (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(63928));
                    }
                    if (document.HasEndDate)
                    {
                        document.EndDate = new Label2(Holder051.Invoke(endDateBox.Value), (Label2.TokenKind)ResourceLookup.GetFlag(63932));
                        // Code and Preview are written only when the step has an end date and
                        // extended mode is on.
                        if (AppState.ExtendedMode)
                        {
                            document.EndPoint = new Label2(Holder051.Invoke(codeBox.Value), (Label2.TokenKind)ResourceLookup.GetFlag(63936));
                            document.Preview = new Label2(Holder051.Invoke(previewBinding.Value), (Label2.TokenKind)ResourceLookup.GetFlag(63940));
                        }
                    }
                    if (document.HasSelection)
                    {
                        // Steps that use choices take the list's selected value. Other steps take
                        // the selection source.
                        document.Selection = document.UsesChoices ? new TextValue(choices.SelectedValue, (TextValue.ModeKind)ResourceLookup.GetFlag(63948)) : new TextValue(Holder051.Invoke(selectionSource.Value), (TextValue.ModeKind)ResourceLookup.GetFlag(63944));
                    }
                    if (document.HasAmount)
                    {
                        document.Amount = new Label2(Holder051.Invoke(amountBox.Value), (Label2.TokenKind)ResourceLookup.GetFlag(63952));
                    }
                    if (document.HasImage)
                    {
                        document.Image = new ComparableValue(imageBinding.Value, (ComparableValue.DateStyle)ResourceLookup.GetFlag(63956));
                    }
                    // Set after every write pass, even when none of the Has* checks matched.
                    AppState.IsModified = ResourceLookup.GetFlag(63960) != 0;
                }
            }
        }

        private void HandleRecordSelected(object sender, int index)
        {
            // The 'as' cast yields null for an item that is not a TestStep, and the next lines
            // dereference document. So the item at index must be a TestStep.
            document = AppState.Items.GetItem(index) as TestStep;
            if (isChecked)
            {
                document?.ApplyPassState();
            }
            else
            {
                document?.ApplyIdleState();
            }
            // Null when the current item is not a Sheet. HandleValueChanged then writes to the
            // step instead of a cell.
            recordList = AppState.Items.GetItem(AppState.CurrentContext.CurrentIndex) as Sheet;
            // When this returns true, RefreshBindings is handed to InstanceHolder1292 rather than
            // run here. The same split recurs below.
            if (Holder0952.Run(nameBox))
            {
                MainForm2.DeferredAction action = new MainForm2.DeferredAction(RefreshBindings);
                InstanceHolder1292.Invoke(this, action);
                return;
            }
            RefreshBindings();
        }

        private void LogPageAccess(object sender, int index)
        {
            // An existing change flag is replaced by a fixed flag. Otherwise it is set by an
            // unsigned comparison of Status. A Status of -1 becomes 4294967295 and so exceeds any
            // non-negative threshold.
            AppState.HasChanges = AppState.HasChanges ? ResourceLookup.GetFlag(63968) != 0 : (uint)(int)document.Status > (uint)ResourceLookup.GetFlag(63964);
            if (auditLogged)
            {
                AppState.IsModified = ResourceLookup.GetFlag(63972) != 0;
            }
            if (ProgramSettings.AutoMode)
            {
                if ((int)document.Status == ResourceLookup.GetFlag(63976) && ProgramSettings.EvaluateOnChange)
                {
                    AppState.CurrentContext.Evaluate();
                }
            }
            uint kind;
            if (Holder0952.Run(nameBox))
            {
                MainForm2.DeferredAction action = new MainForm2.DeferredAction(RefreshBindings);
                InstanceHolder1292.Invoke(this, action);
            }
            else
            {
                RefreshBindings();
            }
            kind = GetItemKind(index);
            // Only kinds above the threshold are audited and counted.
            if (kind > (uint)ResourceLookup.GetFlag(63980))
            {
                // Supported pages are logged and counted under a fixed kind instead of their own.
                uint logKind = IsSupportedPage(document) ? (uint)ResourceLookup.GetFlag(63984) : kind;
                int action = ResourceLookup.GetFlag(63988);
                // Array length and slot positions both come from the lookup. Every slot must be
                // below the length, or the assignment throws.
                string[] args = new string[ResourceLookup.GetFlag(63992)];
                args[ResourceLookup.GetFlag(63996)] = StringTable.GetString(56117);
                int slot = ResourceLookup.GetFlag(64000);
                // Properties cannot be passed by ref, hence the local copy.
                int currentIndex = AppState.CurrentContext.CurrentIndex;
                args[slot] = InstanceHolder0332.Invoke(ref currentIndex);
                args[ResourceLookup.GetFlag(64004)] = StringTable.GetString(34154);
                args[ResourceLookup.GetFlag(64008)] = document.Name;
                args[ResourceLookup.GetFlag(64012)] = StringTable.GetString(56130);
                args[ResourceLookup.GetFlag(64016)] = SingletonHolder146.Invoke(ref logKind);
                args[ResourceLookup.GetFlag(64020)] = StringTable.GetString(34154);
                args[ResourceLookup.GetFlag(64024)] = AppState.UserName;
                args[ResourceLookup.GetFlag(64028)] = StringTable.GetString(34154);
                args[ResourceLookup.GetFlag(64032)] = AppState.StationName;
                AuditWriter.Write((CyviRel180.AuditAction)action, ArgumentList.Invoke(args));
                // Uses the same logKind as the audit entry, so counts match what was logged.
                CounterSource.Increment(logKind);
            }
        }

        private void CommitChanges(object sender)
        {
            if (ProgramSettings.AutoMode)
            {
                if (ProgramSettings.CommitOnChange)
                {
                    AppState.CurrentContext.CommitPending();
                    AppState.CurrentContext.ReloadItems();
                }
            }
        }

        private void ValidateAndSave(object sender)
        {
            int currentIndex = AppState.CurrentContext.CurrentIndex;
            bool isItemPage = IsCurrentItemPage();
            // Both fields are reset before validation, so they change even when validation fails.
            isLocked = ResourceLookup.GetFlag(64036) != 0;
            isVisible = ResourceLookup.GetFlag(64040) != 0;
            // A failed rate check re-evaluates and stops here. Nothing is audited and bindings are
            // not refreshed.
            if (!ValidateRates())
            {
                AppState.CurrentContext.Evaluate();
                return;
            }
            if (GetItemKind(currentIndex) > (uint)ResourceLookup.GetFlag(64044))
            {
                int action = ResourceLookup.GetFlag(64048);
                string[] args = new string[ResourceLookup.GetFlag(64052)];
                args[ResourceLookup.GetFlag(64056)] = StringTable.GetString(56117);
                args[ResourceLookup.GetFlag(64060)] = InstanceHolder0332.Invoke(ref currentIndex);
                args[ResourceLookup.GetFlag(64064)] = StringTable.GetString(34154);
                args[ResourceLookup.GetFlag(64068)] = document.Name;
                args[ResourceLookup.GetFlag(64072)] = StringTable.GetString(56153);
                args[ResourceLookup.GetFlag(64076)] = isItemPage ? StringTable.GetString(35764) : StringTable.GetString(56174);
                AuditWriter.Write((CyviRel180.AuditAction)action, ArgumentList.Invoke(args));
            }
            // The audit entry above is still written for non-item pages. Those pages are then
            // re-evaluated instead of refreshed.
            if (!isItemPage)
            {
                AppState.CurrentContext.Evaluate();
                return;
            }
            if (Holder0952.Run(nameBox))
            {
                MainForm2.DeferredAction deferred = new MainForm2.DeferredAction(RefreshBindings);
                InstanceHolder1292.Invoke(this, deferred);
                return;
            }
            RefreshBindings();
        }

        private void LogFieldUpdate(object sender, string value)
        {
            int action = ResourceLookup.GetFlag(64080);
            string[] args = new string[ResourceLookup.GetFlag(64084)];
            args[ResourceLookup.GetFlag(64088)] = StringTable.GetString(56117);
            int slot = ResourceLookup.GetFlag(64092);
            int currentIndex = AppState.CurrentContext.CurrentIndex;
            args[slot] = InstanceHolder0332.Invoke(ref currentIndex);
            args[ResourceLookup.GetFlag(64096)] = StringTable.GetString(34154);
            args[ResourceLookup.GetFlag(64100)] = document.Name;
            args[ResourceLookup.GetFlag(64104)] = StringTable.GetString(56195);
            args[ResourceLookup.GetFlag(64108)] = value;
            AuditWriter.Write((CyviRel180.AuditAction)action, ArgumentList.Invoke(args));
            if (ProgramSettings.AutoMode)
            {
                if (ProgramSettings.EvaluateOnChange)
                {
                    AppState.CurrentContext.Evaluate();
                }
            }
        }

        private bool ValidateRates()
        {
            bool showWarning = ResourceLookup.GetFlag(64112) != 0;
            bool checkRates = ((ItemList)AppState.Items).Settings.CheckRates;
            // A step that is not a DocumentEditor keeps the initial showWarning and shows no
            // dialog.
            DocumentEditor editor = document as DocumentEditor;
            if (editor != null)
            {
                double lower = InstanceHolder0992.Invoke(editor.Rates.Limits.Lower.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(64116)), ResourceLookup.GetFlag(64120));
                double upper = InstanceHolder0992.Invoke(editor.Rates.Limits.Upper.GetValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(64124)), ResourceLookup.GetFlag(64128));
                int result;
                // Exact double equality. The lookup values must match the stored limits bit for
                // bit.
                if (checkRates && lower == ResourceLookup.GetDouble(64132))
                {
                    result = upper == ResourceLookup.GetDouble(64140) ? 1 : 0;
                }
                else
                {
                    result = ResourceLookup.GetFlag(64148);
                }
                showWarning = result != 0;
                if (showWarning)
                {
                    ConfirmDialog dialog = new ConfirmDialog(Holder1302.Invoke(StringTable.GetString(56212), StringTable.GetString(56366), InstanceHolder107.Invoke(ref auditLogged)), Converter2.ToCaption(StringTable.GetString(55834)), (ConfirmDialog.ConfirmCallback)null, (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(64152), (ConfirmDialog.Category)ResourceLookup.GetFlag(64156));
                    InstanceHolder011.Run(dialog);
                    SingletonHolder0522.Run(dialog);
                }
            }
            return (showWarning ? 1 : 0) == ResourceLookup.GetFlag(64160);
        }

        public override void ApplyState()
        {
            if (ActiveSession.IsActive)
            {
                // Written only while the session is active.
                ActiveSession.IsActive = ResourceLookup.GetFlag(64164) != 0;
            }
            binder.ApplyState();
            RefreshDisplay();
        }

        private void ResetState()
        {
            StateManager.SetState(ResourceLookup.GetFlag(64168), (StateManager.State)ResourceLookup.GetFlag(64172));
            // The key is removed, and isFiltered updated, only when it is the binder's current
            // key.
            if (InstanceHolder1192.Invoke(binder.CurrentKey, StringTable.GetString(20548)))
            {
                isFiltered = ResourceLookup.GetFlag(64176) != 0;
                binder.Remove(StringTable.GetString(20548));
            }
            RefreshDisplay();
        }
    }
}
