namespace App
{
    /// <summary>
    /// The run of the open plan (AppState.Container): the selected step and the sequencer. Run
    /// starts at the first step; each step chosen and permitted is run through Execute(this) and
    /// reports back through the members below (its Context); on completion the next one is
    /// started, on abort the run stops there (paused) and Run resumes it.
    /// </summary>
    public sealed class Context
    {
        public delegate void ResetHandler(object sender);
        public delegate void StepChangedHandler(object sender, int index);
        public delegate void ItemChangedHandler(object sender, int index);
        public delegate void ItemSelectedHandler(object sender, int index);
        public delegate void RecordSelectedHandler(object sender, int index);
        public delegate void SheetHandler(object sender, int index);
        public delegate void PageAccessHandler(object sender, int index);
        public delegate void MessageHandler(object sender, string message);
        public delegate void NameChangedHandler(object sender, string name);
        public delegate void DocumentRenamedHandler(object sender, string name);
        public delegate void FieldUpdateHandler(object sender, string value);
        public delegate void StatusMessageHandler(object sender, float progress, string text);
        public delegate void DocumentEventHandler(object sender);
        public delegate void SaveHandler(object sender);
        public delegate void CommitHandler(object sender);

        /// <summary>Raised by ResetView.</summary>
        public event ResetHandler Reset;
        /// <summary>Raised when a step is selected, also by the run when it starts a step.</summary>
        public event ItemSelectedHandler ItemSelected;
        public event RecordSelectedHandler RecordSelected;
        public event SheetHandler SheetChanged;
        /// <summary>Raised when the current step reports progress or its outcome.</summary>
        public event StepChangedHandler StepChanged;
        /// <summary>Raised when the current step has reported its outcome.</summary>
        public event ItemChangedHandler ItemChanged;
        public event PageAccessHandler PageAccessed;
        public event MessageHandler MessageReceived;
        public event StatusMessageHandler StatusMessage;
        /// <summary>Raised by ReloadItems with the plan's name.</summary>
        public event NameChangedHandler NameChanged;
        public event DocumentRenamedHandler DocumentRenamed;
        public event FieldUpdateHandler FieldUpdated;
        /// <summary>Raised when a run has ended.</summary>
        public event DocumentEventHandler DocumentEvent;
        public event SaveHandler SaveRequested;
        /// <summary>Raised when SaveParameters has saved the plan.</summary>
        public event CommitHandler ChangesCommitted;

        public bool IsRunning { get; set; }

        /// <summary>True from a step's Execute until the step reports its outcome.</summary>
        public bool IsBusy { get; private set; }

        /// <summary>True after an abort, until Run resumes or ResetView clears the run.</summary>
        public bool IsPaused { get; private set; }

        public bool IsLocked => IsRunning || IsPaused;

        /// <summary>
        /// True from a run's end (completed or stopped) until ResetView clears the run: the run
        /// stays ended, and Evaluate starts no other run meanwhile.
        /// </summary>
        public bool HasEnded { get; private set; }

        /// <summary>The selected step; while running, the step being run.</summary>
        public int SelectedIndex { get; private set; }
        public int CurrentIndex => SelectedIndex;
        public int StepNumber => SelectedIndex;
        public int Index => SelectedIndex;

        public ContainerPanel Container => AppState.Container;
        public ContainerPanel Panel => Container;
        private ItemList Items => Container;
        public int LastStep => Items.LastIndex;

        public string Name => System.IO.Path.GetFileNameWithoutExtension(Items.FilePath);

        public bool HasExtendedMode => Licensing.ExtendedMode;
        public bool HasServiceMode { get; set; }

        private TestStep Current => Items.GetItem(SelectedIndex) as TestStep;

        /// <summary>The step the last selection announced.</summary>
        private StateSnapshot selected;

        public bool Select(int index)
        {
            if (IsRunning || index < 0 || index > Items.LastIndex)
            {
                return false;
            }
            // The step already selected, where it is, is not announced again, so a view that
            // selects its row again on the announcement does not go round.
            if (index != SelectedIndex || Items.GetItem(index) != selected)
            {
                MoveTo(index);
            }
            return true;
        }

        private void MoveTo(int index)
        {
            SelectedIndex = index;
            selected = Items.GetItem(index);
            ItemSelected?.Invoke(this, index);
            RecordSelected?.Invoke(this, index);
            SheetChanged?.Invoke(this, index);
        }

        public bool SelectIndex(int index) => Select(index);

        /// <summary>
        /// Starts the run at the first step, or resumes a paused one at the selected step.
        /// </summary>
        public void Run()
        {
            if (!IsRunning)
            {
                int from = IsPaused ? SelectedIndex : 0;
                IsRunning = true;
                IsPaused = false;
                StartFrom(from);
            }
        }

        /// <summary>
        /// The operator's evaluate action: passed to the step being run, or starts the run unless
        /// a run has ended.
        /// </summary>
        public void Evaluate()
        {
            if (IsRunning)
            {
                if (IsBusy)
                {
                    Current?.Evaluate();
                }
            }
            else if (!HasEnded)
            {
                Run();
            }
        }

        /// <summary>
        /// Starts the first permitted step chosen to run (IsEnabled) from index on; with none left
        /// the run ends.
        /// </summary>
        private void StartFrom(int index)
        {
            for (; index <= LastStep; index++)
            {
                TestStep step = Items.GetItem(index) as TestStep;
                if (step != null && step.IsPermitted && step.IsEnabled)
                {
                    MoveTo(index);
                    IsBusy = true;
                    step.Execute(this);
                    return;
                }
            }
            EndRun(false);
        }

        /// <summary>
        /// The run-end event comes last, so the result view it brings up stays in front.
        /// </summary>
        private void EndRun(bool paused)
        {
            IsRunning = IsBusy = false;
            IsPaused = paused;
            HasEnded = true;
            SaveRequested?.Invoke(this);
            DocumentEvent?.Invoke(this);
        }

        /// <summary>
        /// The step's outcome: it is marked as run, and the run goes on with the next step
        /// (proceed) or stops at this one.
        /// </summary>
        private void Settle(bool proceed)
        {
            if (!IsBusy)
            {
                return;
            }
            IsBusy = false;
            Current.HasRun = true;
            ItemChanged?.Invoke(this, SelectedIndex);
            PageAccessed?.Invoke(this, SelectedIndex);
            Refresh();
            if (!IsRunning)
            {
                return;
            }
            if (proceed)
            {
                StartFrom(SelectedIndex + 1);
                return;
            }
            EndRun(true);
        }

        public void Complete() => Settle(true);
        public void MoveNext() => Complete();
        public void Proceed() => Complete();
        public void Continue() => Complete();
        public void Finish() => Complete();
        public void StopSequence() => Complete();
        public void StepPassed() => Complete();
        public void StepFailed() => Complete();
        public void Reject() => Complete();
        public void CompleteWithWarning() => Complete();
        public void ShowFailure() => Complete();
        public void ShowResult() => Complete();
        public void Show() => Complete();

        public void Abort() => Settle(false);
        public void Restart() => Abort();
        public void Repeat() => Abort();
        public void Stop() => Abort();
        public void Cancel() => Abort();
        public void ContinueSequence() => Abort();
        public void CompleteWithFault() => Abort();
        public void ShowWarning() => Abort();

        /// <summary>
        /// The step's result text; listeners are told when notify is set.
        /// </summary>
        public void Report(ref bool notify, string text)
        {
            if (notify)
            {
                MessageReceived?.Invoke(this, text);
            }
        }

        public void Confirm(ref bool notify, string text) => Report(ref notify, text);
        public void Record(ref bool notify, string text) => Report(ref notify, text);
        public void ShowError(ref bool notify, string text) => Report(ref notify, text);
        public void ReportError(ref bool notify, string text) => Report(ref notify, text);
        public void SetResult(ref bool notify, string text) => Report(ref notify, text);
        public void PromptResult(ref bool notify, string text) => Report(ref notify, text);
        public void ShowResult(ref bool notify, string text) => Report(ref notify, text);
        public void ShowFailure(ref bool notify, string text) => Report(ref notify, text);
        public void InitSystem(ref bool notify, string text) => Report(ref notify, text);

        public void Refresh() => StepChanged?.Invoke(this, SelectedIndex);

        public void SetProgress(float progress, string text)
        {
            StatusMessage?.Invoke(this, progress, text);
            Refresh();
        }

        public void ShowValue(float progress, string text) => SetProgress(progress, text);
        public void ShowProgress(float progress, string text) => SetProgress(progress, text);
        public void UpdateProgress(float progress, string text) => SetProgress(progress, text);
        public void ReportProgress(float progress, string text) => SetProgress(progress, text);
        public void ShowMessage(double progress, string text) => SetProgress((float)progress, text);

        /// <summary>
        /// Clears the run after the plan has changed: the steps' results and run marks are reset
        /// (the choice of steps stays), and the selection is kept within the plan and follows it:
        /// the step now at the selected index (an inserted step, a reloaded one) is announced.
        /// </summary>
        public void ResetView()
        {
            IsRunning = IsBusy = IsPaused = HasEnded = false;
            AppState.RefreshPages();
            for (int i = 0; i <= Items.LastIndex; i++)
            {
                if (Items.GetItem(i) is TestStep step)
                {
                    step.HasRun = false;
                }
            }
            SelectedIndex = System.Math.Max(0, System.Math.Min(SelectedIndex, Items.LastIndex));
            Reset?.Invoke(this);
            // On an empty plan this announces that no step is selected.
            MoveTo(SelectedIndex);
        }

        public bool SaveParameters()
        {
            bool saved = Items.Save();
            if (saved)
            {
                ChangesCommitted?.Invoke(this);
            }
            return saved;
        }

        public void CommitPending()
        {
            if (AppState.IsModified)
            {
                AppState.IsModified = !Items.Save();
            }
        }

        /// <summary>
        /// Reads the plan again from its file.
        /// </summary>
        public bool ReloadItems()
        {
            bool loaded = Items.Load();
            ResetView();
            NameChanged?.Invoke(this, Name);
            DocumentRenamed?.Invoke(this, Name);
            FieldUpdated?.Invoke(this, Name);
            return loaded;
        }
    }
}
