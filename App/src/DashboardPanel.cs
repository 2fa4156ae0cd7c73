/*
 * Shows the settings of the test currently selected in AppState.Items and writes operator edits
 * from two gauges and two surfaces back into that test. The constructor configures the controls
 * and subscribes to five events of AppState.CurrentContext. A selection stores the test under
 * syncRoot, then LoadData copies its ranges and units into the controls, and UpdateControls fills
 * in slot values and styles. Step changes and renames refresh the controls, and step changes can
 * also write every unit and range back through ApplyLayout. Edits arrive through the RangeChanged
 * and UnitChanged handlers, which update the test's settings and slots and set AppState.IsDirty,
 * while RefreshLayout redraws values and the status line under the same lock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Settings panel for the selected test. It shows the test's value ranges and units on two
    /// gauges, two surfaces and a timer button, and writes operator edits back to that test.
    /// </summary>
    public sealed class DashboardPanel : BaseForm2
    {
        /// <summary>
        /// The test whose settings are shown. It stays null until a DocumentModel item is selected,
        /// and it is assigned under syncRoot.
        /// </summary>
        private DocumentModel document;
        /// <summary>
        /// Lock object passed to Holder092 and InstanceHolder0552 in OnItemSelected and
        /// RefreshLayout. It guards the assignment of document and the redraw that reads it. The
        /// change handlers and LoadData read document without it.
        /// </summary>
        private object syncRoot;
        /// <summary>
        /// The last status message received. It is cleared on every selection and shown only while
        /// the test's error code is zero.
        /// </summary>
        private string statusText;
        /// <summary>
        /// Disposed through ComponentDisposer in Dispose, and only when disposing is true and the
        /// field is not null.
        /// </summary>
        private System.ComponentModel.IContainer Components;

        /// <summary>
        /// Created in InitializeComponent. Its range and unit go to PrimarySurfaceSettings, its
        /// value to PrimarySurfaceSlot, and its tag value to PrimaryTagSlot.
        /// </summary>
        private ImageSurface primarySurface;

        /// <summary>
        /// Besides mirroring SecondarySettings, this gauge is the control the Holder0952 check is
        /// applied to in every event handler that chooses between a delegate call and a direct
        /// call.
        /// </summary>
        private ImageSource secondaryGauge;

        /// <summary>
        /// Mirrors TimeSettings and TimeSlot, using Label2 values where the secondary gauge uses
        /// ChangeNotice values.
        /// </summary>
        private ImageSource timeGauge;

        /// <summary>
        /// UpdateStatus sets its image from Holder093 when the test has an error code, and sets it
        /// to null otherwise.
        /// </summary>
        private System.Windows.Forms.PictureBox statusPicture;

        /// <summary>
        /// Shows either the composed error text or the last status message, as chosen in
        /// UpdateStatus.
        /// </summary>
        private System.Windows.Forms.Label statusLabel;

        /// <summary>
        /// Mirrors SecondarySurfaceSettings, SecondarySurfaceSlot and SecondaryTagSlot, and uses
        /// Dimension bounds like the primary surface.
        /// </summary>
        private ImageSurface secondarySurface;

        /// <summary>
        /// Gets its range from ButtonSettings and its value from ButtonSlot. No change handler is
        /// attached to it, so an edit on this button is never written back to the test.
        /// </summary>
        private ImageButton timerButton;

        /// <summary>
        /// InitializeComponent must run first, because the lines after it overwrite the images,
        /// unit text, decimal places and edit flags that it sets on the same controls.
        /// </summary>
        public DashboardPanel()
        {
            // Both fields get their values before any control exists. The lock object is then
            // ready for the first event, and the status text is an empty string rather than null
            // until a message arrives.
            this.syncRoot = new object();
            this.statusText = string.Empty;
            this.InitializeComponent();
            SingletonHolder0912.Invoke(this, ResourceLookup.GetFlag(15204) != 0);
            // Holder021 attaches OnPanelShown as an EventHandler. At this point document is still
            // null, so until a selection arrives OnPanelShown takes its second branch.
            Holder021.Invoke(this, new System.EventHandler(this.OnPanelShown));
            SingletonHolder126.Apply(this.statusPicture, (System.Windows.Forms.PictureBoxSizeMode)ResourceLookup.GetFlag(15208));
            // This replaces the four-image array that InitializeComponent loaded from the resource
            // manager for the button.
            this.timerButton.Images = ButtonImages.Images;
            // The designer unit string is replaced with the text Label2 gives for one token kind.
            // The gauges below do the same with their own value types.
            this.timerButton.UnitText = Label2.GetUnitText((Label2.TokenKind)ResourceLookup.GetFlag(15212));
            this.timerButton.DecimalPlaces = ResourceLookup.GetFlag(15216);
            this.timerButton.ShowValue = (ResourceLookup.GetFlag(15220) != 0);
            // The gauge's designer images and unit string are replaced in the same way as the
            // button's.
            this.secondaryGauge.Images = SecondaryGaugeImages.Images;
            this.secondaryGauge.UnitText = ChangeNotice.GetUnitText((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(15224));
            this.secondaryGauge.RangeChanged += new System.EventHandler(this.OnSecondaryRangeChanged);
            this.secondaryGauge.UnitChanged += new System.EventHandler(this.OnSecondaryUnitChanged);
            this.secondaryGauge.DecimalPlaces = ResourceLookup.GetFlag(15228);
            // DecimalPlaces and AllowEdit here override the values InitializeComponent set on the
            // same gauge.
            this.secondaryGauge.AllowEdit = (ResourceLookup.GetFlag(15232) != 0);
            // Limits is the outer range a gauge accepts. Both bounds come from the same bound
            // pair, converted with the unit kinds given here and then passed through Holder051.
            // For example, bounds that convert to 0 and 200 give Limits of (0, 200).
            ImageSource secondaryTarget = this.secondaryGauge;
            ChangeNotice secondaryBound = DefaultRanges.SecondaryRange.Min;
            double secondaryMin = Holder051.Invoke(secondaryBound.ToValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(15236)));
            secondaryBound = DefaultRanges.SecondaryRange.Max;
            secondaryTarget.Limits = new ItemCache<double>(secondaryMin, Holder051.Invoke(secondaryBound.ToValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(15240))));
            // DefaultRange is set apart from Limits and comes from fixed doubles, not from the
            // bound pair above.
            this.secondaryGauge.DefaultRange = new ItemCache<double>(ResourceLookup.GetDouble(15244), ResourceLookup.GetDouble(15252));
            // The time gauge repeats the secondary gauge's sequence with Label2 in place of
            // ChangeNotice. Its bound pair comes from Holder074 rather than DefaultRanges.
            this.timeGauge.Images = TimeGaugeImages.Images;
            this.timeGauge.UnitText = Label2.GetUnitText((Label2.TokenKind)ResourceLookup.GetFlag(15260));
            this.timeGauge.RangeChanged += new System.EventHandler(this.OnTimeRangeChanged);
            this.timeGauge.UnitChanged += new System.EventHandler(this.OnTimeUnitChanged);
            this.timeGauge.DecimalPlaces = ResourceLookup.GetFlag(15264);
            this.timeGauge.AllowEdit = (ResourceLookup.GetFlag(15268) != 0);
            ImageSource timeTarget = this.timeGauge;
            // Holder074.Invoke() is called once for Min and again for Max, so both bounds come
            // from separate calls.
            Label2 timeBound = Holder074.Invoke().Min;
            double timeMin = Holder051.Invoke(timeBound.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(15272)));
            timeBound = Holder074.Invoke().Max;
            timeTarget.Limits = new ItemCache<double>(timeMin, Holder051.Invoke(timeBound.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(15276))));
            // As with the secondary gauge, these two doubles are independent of the Limits
            // computed just above.
            this.timeGauge.DefaultRange = new ItemCache<double>(ResourceLookup.GetDouble(15280), ResourceLookup.GetDouble(15288));
            // Both surfaces use the same PenSet images. Step is set only on the surfaces, not on
            // the gauges.
            this.primarySurface.Images = PenSet.Images;
            this.primarySurface.UnitLabel = Dimension.GetUnitText((Dimension.ElementKind)ResourceLookup.GetFlag(15296));
            this.primarySurface.RangeChanged += new System.EventHandler(this.OnPrimarySurfaceRangeChanged);
            this.primarySurface.UnitChanged += new System.EventHandler(this.OnPrimarySurfaceUnitChanged);
            this.primarySurface.DecimalPlaces = ResourceLookup.GetFlag(15300);
            this.primarySurface.Step = ResourceLookup.GetDouble(15304);
            // The surfaces follow the same order as the gauges: unit label, handlers, decimals and
            // step first, then Limits and DefaultRange, then the tag settings.
            ImageSurface primaryTarget = this.primarySurface;
            // SingletonHolder0972 supplies a Dimension bound pair. Each conversion takes a kind
            // plus a double, and the result then passes through Holder051 like the gauge bounds.
            Dimension dimensionBound = SingletonHolder0972.Invoke().Min;
            double primaryMin = Holder051.Invoke(dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(15312), ResourceLookup.GetDouble(15316)));
            dimensionBound = SingletonHolder0972.Invoke().Max;
            primaryTarget.Limits = new ItemCache<double>(primaryMin, Holder051.Invoke(dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(15324), ResourceLookup.GetDouble(15328))));
            this.primarySurface.DefaultRange = new ItemCache<double>(ResourceLookup.GetDouble(15336), ResourceLookup.GetDouble(15344));
            // These tag settings shape the small readout whose value UpdateControls fills from
            // PrimaryTagSlot.
            this.primarySurface.TagDecimals = ResourceLookup.GetFlag(15352);
            this.primarySurface.TagUnitText = ChoiceItem.GetUnitText((ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(15356));
            // The secondary surface repeats the primary surface's setup with its own keys, but
            // draws its Limits from the same SingletonHolder0972 pair.
            this.secondarySurface.Images = PenSet.Images;
            this.secondarySurface.UnitLabel = Dimension.GetUnitText((Dimension.ElementKind)ResourceLookup.GetFlag(15360));
            this.secondarySurface.RangeChanged += new System.EventHandler(this.OnSecondarySurfaceRangeChanged);
            this.secondarySurface.UnitChanged += new System.EventHandler(this.OnSecondarySurfaceUnitChanged);
            this.secondarySurface.DecimalPlaces = ResourceLookup.GetFlag(15364);
            this.secondarySurface.Step = ResourceLookup.GetDouble(15368);
            ImageSurface secondarySurfaceTarget = this.secondarySurface;
            dimensionBound = SingletonHolder0972.Invoke().Min;
            double secondarySurfaceMin = Holder051.Invoke(dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(15376), ResourceLookup.GetDouble(15380)));
            dimensionBound = SingletonHolder0972.Invoke().Max;
            secondarySurfaceTarget.Limits = new ItemCache<double>(secondarySurfaceMin, Holder051.Invoke(dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(15388), ResourceLookup.GetDouble(15392))));
            this.secondarySurface.DefaultRange = new ItemCache<double>(ResourceLookup.GetDouble(15400), ResourceLookup.GetDouble(15408));
            this.secondarySurface.TagDecimals = ResourceLookup.GetFlag(15416);
            this.secondarySurface.TagUnitText = ChoiceItem.GetUnitText((ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(15420));
            // The context subscriptions come last, so no context event reaches a handler before
            // the controls are configured. Dispose removes these same five when disposing is true,
            // and any handler added here needs a matching removal there.
            AppState.CurrentContext.DocumentEvent += new Context.DocumentEventHandler(this.OnDocumentEvent);
            AppState.CurrentContext.StepChanged += new Context.StepChangedHandler(this.OnStepChanged);
            AppState.CurrentContext.ItemSelected += new Context.ItemSelectedHandler(this.OnItemSelected);
            AppState.CurrentContext.DocumentRenamed += new Context.DocumentRenamedHandler(this.OnDocumentRenamed);
            AppState.CurrentContext.StatusMessage += new Context.StatusMessageHandler(this.OnStatusMessage);
        }

        /// <summary>
        /// A single static instance shared by every panel, created through ControlHost.Create when
        /// the type is initialised.
        /// </summary>
        private static ControlHost controlHost = ControlHost.Create();

        /// <summary>
        /// Makes the item at index e the current test and loads its settings into the controls.
        /// </summary>
        private void OnItemSelected(object d, int e)
        {
            // The lock object is copied into a local, so the finally block releases the same
            // object that was acquired.
            object obj = this.syncRoot;
            bool flag = ResourceLookup.GetFlag(14364) != 0;
            try
            {
                // The flag passed by ref decides whether the release in the finally block runs, so
                // the release happens only if this call set the flag.
                Holder092.Invoke(obj, ref flag);
                // The "as" cast yields null when the item is not a DocumentModel. In that case
                // nothing is loaded and the controls keep their previous values.
                this.document = AppState.Items.GetItem(e) as DocumentModel;
            }
            finally
            {
                if (flag)
                {
                    InstanceHolder0552.Invoke(obj);
                }
            }
            // Clearing the text keeps a message from the previous test from appearing against the
            // new one.
            this.statusText = string.Empty;
            // The lock has been released by this point, so LoadData and UpdateControls run outside
            // it and read document again on their own.
            if (this.document != null)
            {
                // When this check on secondaryGauge holds, the work is handed to
                // InstanceHolder1292 as a delegate. Otherwise it runs in place. Both paths run the
                // same method.
                if (Holder0952.Apply(this.secondaryGauge))
                {
                    // The delegate wraps LoadData, so the delegated path performs exactly the same
                    // loading as the direct call below.
                    DashboardPanel.LoadDataDelegate loadData = new DashboardPanel.LoadDataDelegate(this.LoadData);
                    object result = InstanceHolder1292.Invoke(this, loadData);
                }
                else
                {
                    // Here LoadData runs at once on the thread that raised ItemSelected.
                    this.LoadData();
                }
            }
        }

        /// <summary>
        /// Subscribed in the constructor and removed in Dispose. The body is empty, so a document
        /// event changes nothing in this panel.
        /// </summary>
        private void OnDocumentEvent(object d)
        {
        }

        /// <summary>
        /// Does nothing while no test is selected.
        /// </summary>
        private void OnStepChanged(object d, int e)
        {
            if (this.document != null)
            {
                // The same Holder0952 check as in OnItemSelected picks between delegated calls and
                // direct calls.
                if (Holder0952.Apply(this.secondaryGauge))
                {
                    // ApplyLayout runs after RefreshAll on both paths. That way the controls are
                    // refreshed from the test before their units and ranges are written back to
                    // it.
                    DashboardPanel.RefreshDelegate refresh = new DashboardPanel.RefreshDelegate(this.RefreshAll);
                    object result = InstanceHolder1292.Invoke(this, refresh);
                    DashboardPanel.ApplyLayoutDelegate applyLayout = new DashboardPanel.ApplyLayoutDelegate(this.ApplyLayout);
                    InstanceHolder1292.Invoke(this, applyLayout);
                }
                else
                {
                    // With the direct path the order is the same as with the delegated one:
                    // refresh first, then write back.
                    this.RefreshAll();
                    this.ApplyLayout();
                }
            }
        }

        /// <summary>
        /// A rename only refreshes the controls. Units and ranges are not written back here.
        /// </summary>
        private void OnDocumentRenamed(object d, string e)
        {
            if (this.document != null)
            {
                // The check is the same as in the other handlers, but only RefreshAll is
                // dispatched.
                if (Holder0952.Apply(this.secondaryGauge))
                {
                    DashboardPanel.RefreshDelegate refresh = new DashboardPanel.RefreshDelegate(this.RefreshAll);
                    object result = InstanceHolder1292.Invoke(this, refresh);
                }
                else
                {
                    this.RefreshAll();
                }
            }
        }

        /// <summary>
        /// Only the text is kept. It appears on the next UpdateStatus, and only when the test has
        /// no error code.
        /// </summary>
        private void OnStatusMessage(object d, float e, string f)
        {
            // The float argument is ignored, and no lock is taken. OnItemSelected clears this
            // text, so a message received before a selection is lost when that selection arrives.
            this.statusText = f;
        }

        /// <summary>
        /// Passes Holder130 one of two flags, chosen by whether a test is selected when the panel
        /// is shown.
        /// </summary>
        private void OnPanelShown(object d, System.EventArgs e)
        {
            // The branch depends only on whether a selection has been stored, not on the test's
            // contents.
            if (this.document != null)
            {
                Holder130.Invoke(this, ResourceLookup.GetFlag(14368) != 0);
                return;
            }
            Holder130.Invoke(this, ResourceLookup.GetFlag(14372) != 0);
        }

        /// <summary>
        /// Runs only when MainForm2.IsAutoApply is set. Each unit handler writes both the unit and
        /// the range of its control, so every call also marks the data as changed.
        /// </summary>
        private void ApplyLayout()
        {
            // Every handler called below returns early if document is null, and OnStepChanged
            // calls this method only after checking that it is not.
            if (MainForm2.IsAutoApply)
            {
                // The sender and arguments come from LockFactory and Holder111 rather than from a
                // control. The order is secondary gauge, time gauge, secondary surface, then
                // primary surface, and each call ends by setting IsDirty.
                this.OnSecondaryUnitChanged(LockFactory.Invoke(), Holder111.Invoke());
                this.OnTimeUnitChanged(LockFactory.Invoke(), Holder111.Invoke());
                this.OnSecondarySurfaceUnitChanged(LockFactory.Invoke(), Holder111.Invoke());
                this.OnPrimarySurfaceUnitChanged(LockFactory.Invoke(), Holder111.Invoke());
            }
        }

        /// <summary>
        /// Copies the gauge's selected range into the test, updates the slot's view state from
        /// IsActive and sets IsDirty. It does nothing while no test is selected.
        /// </summary>
        private void OnSecondaryRangeChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            // Each bound of the gauge's SelectedRange becomes one ChangeNotice with a fixed kind.
            // For example, a selected range of 10 to 90 is stored as a pair of ChangeNotice values
            // holding 10 and 90.
            this.document.SecondarySettings.Range = new ItemCache<ChangeNotice>(new ChangeNotice(this.secondaryGauge.SelectedRange.Min, (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(14376)), new ChangeNotice(this.secondaryGauge.SelectedRange.Max, (ChangeNotice.ChangeKind)ResourceLookup.GetFlag(14380)));
            DocumentModel.SlotSet slots = this.document.Slots;
            // The view state of SecondarySlot follows the gauge's IsActive, so an inactive gauge
            // is reflected in the slot as well as in the stored range.
            GeometryHelper.SetViewState<ChangeNotice>(slots.SecondarySlot, this.secondaryGauge.IsActive);
            // IsDirty is assigned a fixed flag value rather than computed, so every range edit
            // gives it the same state.
            AppState.IsDirty = (ResourceLookup.GetFlag(14384) != 0);
        }

        /// <summary>
        /// The unit is stored before the range handler runs, so each unit change also rewrites the
        /// range and sets the dirty flag.
        /// </summary>
        private void OnSecondaryUnitChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            // The value computed by ComputeBounds from the gauge becomes SecondarySettings.Unit.
            // LoadData later turns that Anchor back into the control's Unit through Holder1392.
            this.document.SecondarySettings.Unit = GeometryHelper.ComputeBounds<ImageSource>(this.secondaryGauge);
            // The same sender and arguments are passed on, so the range write and the dirty flag
            // follow every unit change.
            this.OnSecondaryRangeChanged(d, e);
        }

        /// <summary>
        /// Same steps as OnSecondaryRangeChanged, for the time gauge and TimeSettings.
        /// </summary>
        private void OnTimeRangeChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            // Each bound of the SelectedRange is wrapped as a Label2 with a fixed token kind, the
            // same type LoadData converts back with ToValue.
            this.document.TimeSettings.Range = new ItemCache<Label2>(new Label2(this.timeGauge.SelectedRange.Min, (Label2.TokenKind)ResourceLookup.GetFlag(14388)), new Label2(this.timeGauge.SelectedRange.Max, (Label2.TokenKind)ResourceLookup.GetFlag(14392)));
            DocumentModel.SlotSet slots = this.document.Slots;
            GeometryHelper.SetViewState<Label2>(slots.TimeSlot, this.timeGauge.IsActive);
            AppState.IsDirty = (ResourceLookup.GetFlag(14396) != 0);
        }

        /// <summary>
        /// Stores the time gauge's unit in TimeSettings and then runs the time range handler, in
        /// the same order as OnSecondaryUnitChanged.
        /// </summary>
        private void OnTimeUnitChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            this.document.TimeSettings.Unit = GeometryHelper.ComputeBounds<ImageSource>(this.timeGauge);
            this.OnTimeRangeChanged(d, e);
        }

        /// <summary>
        /// Surface bounds are built as Dimension values, which take an extra double besides the
        /// value and the kind.
        /// </summary>
        private void OnPrimarySurfaceRangeChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            // Each bound carries a fixed double from ResourceLookup between its value and its
            // kind. A selected range of 5 to 50 becomes two Dimension values built from 5 and 50,
            // each with that extra double.
            this.document.PrimarySurfaceSettings.Range = new ItemCache<Dimension>(new Dimension(this.primarySurface.SelectedRange.Min, ResourceLookup.GetDouble(14400), (Dimension.ElementKind)ResourceLookup.GetFlag(14408)), new Dimension(this.primarySurface.SelectedRange.Max, ResourceLookup.GetDouble(14412), (Dimension.ElementKind)ResourceLookup.GetFlag(14420)));
            DocumentModel.SlotSet slots = this.document.Slots;
            GeometryHelper.SetViewState<Dimension>(slots.PrimarySurfaceSlot, this.primarySurface.IsActive);
            AppState.IsDirty = (ResourceLookup.GetFlag(14424) != 0);
        }

        /// <summary>
        /// Writes the surface unit through ComputeBounds over ImageSurface, then reruns the range
        /// handler so the range and the dirty flag are rewritten too.
        /// </summary>
        private void OnPrimarySurfaceUnitChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            this.document.PrimarySurfaceSettings.Unit = GeometryHelper.ComputeBounds<ImageSurface>(this.primarySurface);
            this.OnPrimarySurfaceRangeChanged(d, e);
        }

        private void OnSecondarySurfaceRangeChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            // The same construction as the primary surface, using its own keys for the extra
            // double and the kind of each bound.
            this.document.SecondarySurfaceSettings.Range = new ItemCache<Dimension>(new Dimension(this.secondarySurface.SelectedRange.Min, ResourceLookup.GetDouble(14428), (Dimension.ElementKind)ResourceLookup.GetFlag(14436)), new Dimension(this.secondarySurface.SelectedRange.Max, ResourceLookup.GetDouble(14440), (Dimension.ElementKind)ResourceLookup.GetFlag(14448)));
            GeometryHelper.SetViewState<Dimension>(this.document.Slots.SecondarySurfaceSlot, this.secondarySurface.IsActive);
            AppState.IsDirty = (ResourceLookup.GetFlag(14452) != 0);
        }

        /// <summary>
        /// Unit first, then the range handler, the same pattern as the other three unit handlers.
        /// </summary>
        private void OnSecondarySurfaceUnitChanged(object d, System.EventArgs e)
        {
            if (this.document == null)
            {
                return;
            }
            this.document.SecondarySurfaceSettings.Unit = GeometryHelper.ComputeBounds<ImageSurface>(this.secondarySurface);
            this.OnSecondarySurfaceRangeChanged(d, e);
        }

        /// <summary>
        /// UpdateControls and UpdateStatus run under syncRoot and only when a test is selected.
        /// UpdateStatus relies on this, because it reads this.document unchecked.
        /// </summary>
        public override void RefreshLayout()
        {
            object obj = this.syncRoot;
            // The lock pattern matches OnItemSelected but starts from its own flag key.
            bool flag = ResourceLookup.GetFlag(14456) != 0;
            try
            {
                Holder092.Invoke(obj, ref flag);
                // Because OnItemSelected assigns document under the same lock, the test cannot be
                // replaced between this check and the reads in UpdateStatus.
                if (this.document != null)
                {
                    // This override does not call the base version directly. base.RefreshLayout
                    // runs only inside UpdateControls, so it is skipped entirely while no test is
                    // selected.
                    this.UpdateControls();
                    this.UpdateStatus();
                }
            }
            finally
            {
                if (flag)
                {
                    InstanceHolder0552.Invoke(obj);
                }
            }
        }

        /// <summary>
        /// Loads ranges and units from the test into the controls, then fills in the values. Each
        /// range is set before UpdateControls assigns the values.
        /// </summary>
        private void LoadData()
        {
            // This method reads document without a null check and relies on OnItemSelected having
            // tested it first.
            ImageSource secondaryTarget = this.secondaryGauge;
            ChangeNotice secondaryBound = this.document.SecondarySettings.Range.Min;
            double secondaryMin = secondaryBound.ToValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(14460));
            secondaryBound = this.document.SecondarySettings.Range.Max;
            // The range is the stored Min and Max converted to numbers. For example, stored bounds
            // that convert to 10 and 90 give a Range of (10, 90).
            secondaryTarget.Range = new ItemCache<double>(secondaryMin, secondaryBound.ToValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(14464)));
            ImageSource secondaryUnitTarget = this.secondaryGauge;
            // The stored unit is an Anchor. It is converted with its own kind before Holder1392
            // produces the control's Unit.
            Anchor unit = this.document.SecondarySettings.Unit;
            double unitValue = unit.ToValue((Anchor.AnnotationKind)ResourceLookup.GetFlag(14468));
            // The unit is converted to a double first, and then Holder1392 turns it into the
            // control's Unit through a ref argument.
            secondaryUnitTarget.Unit = Holder1392.Invoke(ref unitValue);
            // The time gauge gets its range and unit from TimeSettings in the same two steps.
            ImageSource timeTarget = this.timeGauge;
            Label2 timeBound = this.document.TimeSettings.Range.Min;
            double timeMin = timeBound.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(14472));
            timeBound = this.document.TimeSettings.Range.Max;
            timeTarget.Range = new ItemCache<double>(timeMin, timeBound.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(14476)));
            ImageSource timeUnitTarget = this.timeGauge;
            unit = this.document.TimeSettings.Unit;
            unitValue = unit.ToValue((Anchor.AnnotationKind)ResourceLookup.GetFlag(14480));
            timeUnitTarget.Unit = Holder1392.Invoke(ref unitValue);
            // The secondary surface is loaded before the primary one. Each surface bound is
            // converted with a kind and an extra double, matching how the range handlers built it.
            ImageSurface secondarySurfaceTarget = this.secondarySurface;
            Dimension dimensionBound = this.document.SecondarySurfaceSettings.Range.Min;
            double secondarySurfaceMin = dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(14484), ResourceLookup.GetDouble(14488));
            dimensionBound = this.document.SecondarySurfaceSettings.Range.Max;
            secondarySurfaceTarget.Range = new ItemCache<double>(secondarySurfaceMin, dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(14496), ResourceLookup.GetDouble(14500)));
            ImageSurface secondarySurfaceUnitTarget = this.secondarySurface;
            unit = this.document.SecondarySurfaceSettings.Unit;
            unitValue = unit.ToValue((Anchor.AnnotationKind)ResourceLookup.GetFlag(14508));
            secondarySurfaceUnitTarget.Unit = Holder1392.Invoke(ref unitValue);
            ImageSurface primaryTarget = this.primarySurface;
            dimensionBound = this.document.PrimarySurfaceSettings.Range.Min;
            double primaryMin = dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(14512), ResourceLookup.GetDouble(14516));
            dimensionBound = this.document.PrimarySurfaceSettings.Range.Max;
            primaryTarget.Range = new ItemCache<double>(primaryMin, dimensionBound.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(14524), ResourceLookup.GetDouble(14528)));
            ImageSurface primaryUnitTarget = this.primarySurface;
            unit = this.document.PrimarySurfaceSettings.Unit;
            unitValue = unit.ToValue((Anchor.AnnotationKind)ResourceLookup.GetFlag(14536));
            primaryUnitTarget.Unit = Holder1392.Invoke(ref unitValue);
            // The timer button only takes a range. It has no unit, unlike the other controls.
            ImageButton buttonTarget = this.timerButton;
            // The button's range uses Label2 bounds, the same type as the time gauge's range.
            timeBound = this.document.ButtonSettings.Range.Min;
            double buttonMin = timeBound.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(14540));
            timeBound = this.document.ButtonSettings.Range.Max;
            buttonTarget.Range = new ItemCache<double>(buttonMin, timeBound.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(14544)));
            // Reached only from OnItemSelected after the null check, but UpdateControls checks
            // this.document again.
            this.UpdateControls();
        }

        /// <summary>
        /// Pushes the current slot values and slot styles to the controls. It does nothing while no
        /// test is selected.
        /// </summary>
        private void UpdateControls()
        {
            // This check lets LoadData and RefreshLayout call in without guarding, though both
            // already know document is set.
            if (this.document != null)
            {
                // The base refresh runs before any control value is set here.
                base.RefreshLayout();
                ImageSource secondaryTarget = this.secondaryGauge;
                DocumentModel.SlotSet secondarySlots = this.document.Slots;
                // Values come from document.Slots, not from the stored ranges. Whether a value
                // falls inside its range is not checked here.
                ChangeNotice secondaryValue = secondarySlots.SecondarySlot.Value;
                secondaryTarget.Value = secondaryValue.ToValue((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(14548));
                ImageSource timeTarget = this.timeGauge;
                Label2 timeValue = this.document.Slots.TimeSlot.Value;
                timeTarget.Value = timeValue.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(14552));
                ImageSurface secondarySurfaceTarget = this.secondarySurface;
                DocumentModel.SlotSet secondarySurfaceSlots = this.document.Slots;
                Dimension dimensionValue = secondarySurfaceSlots.SecondarySurfaceSlot.Value;
                secondarySurfaceTarget.Value = dimensionValue.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(14556), ResourceLookup.GetDouble(14560));
                ImageSurface primaryTarget = this.primarySurface;
                DocumentModel.SlotSet primarySlots = this.document.Slots;
                dimensionValue = primarySlots.PrimarySurfaceSlot.Value;
                primaryTarget.Value = dimensionValue.ToValue((Dimension.ElementKind)ResourceLookup.GetFlag(14568), ResourceLookup.GetDouble(14572));
                // The tag readouts of both surfaces are filled from their own tag slots, converted
                // with ChoiceItem kinds.
                this.secondarySurface.TagValue = this.document.Slots.SecondaryTagSlot.Value.ToValue((ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(14580));
                ImageSurface primaryTagTarget = this.primarySurface;
                DocumentModel.SlotSet primaryTagSlots = this.document.Slots;
                primaryTagTarget.TagValue = primaryTagSlots.PrimaryTagSlot.Value.ToValue((ChoiceItem.ChoiceKind)ResourceLookup.GetFlag(14584));
                ImageButton buttonTarget = this.timerButton;
                DocumentModel.SlotSet buttonSlots = this.document.Slots;
                timeValue = buttonSlots.ButtonSlot.Value;
                // The button's value comes from ButtonSlot, converted with a Label2 kind like its
                // range.
                buttonTarget.Value = timeValue.ToValue((Label2.TokenKind)ResourceLookup.GetFlag(14588));
                // Styles are applied after every value has been set.
                GeometryHelper.ApplyControlStyle<ImageSource, ChangeNotice>(this.secondaryGauge, this.document.Slots.SecondarySlot);
                // Each control is styled from the same slot its value came from, so value and
                // style stay paired one to one.
                ImageSource timeStyleTarget = this.timeGauge;
                DocumentModel.SlotSet timeStyleSlots = this.document.Slots;
                GeometryHelper.ApplyControlStyle<ImageSource, Label2>(timeStyleTarget, timeStyleSlots.TimeSlot);
                ImageSurface secondarySurfaceStyleTarget = this.secondarySurface;
                DocumentModel.SlotSet secondarySurfaceStyleSlots = this.document.Slots;
                GeometryHelper.ApplyControlStyle<ImageSurface, Dimension>(secondarySurfaceStyleTarget, secondarySurfaceStyleSlots.SecondarySurfaceSlot);
                ImageSurface primaryStyleTarget = this.primarySurface;
                DocumentModel.SlotSet primaryStyleSlots = this.document.Slots;
                GeometryHelper.ApplyControlStyle<ImageSurface, Dimension>(primaryStyleTarget, primaryStyleSlots.PrimarySurfaceSlot);
                ImageButton buttonStyleTarget = this.timerButton;
                DocumentModel.SlotSet buttonStyleSlots = this.document.Slots;
                GeometryHelper.ApplyControlStyle<ImageButton, Label2>(buttonStyleTarget, buttonStyleSlots.ButtonSlot);
            }
        }

        /// <summary>
        /// A nonzero error code takes priority: the label shows the composed error text and the
        /// picture is set. Otherwise the label shows statusText and the picture is cleared to null.
        /// </summary>
        private void UpdateStatus()
        {
            // UpdateStatus reads document directly. RefreshLayout calls it only after its own null
            // check, made under the lock.
            if (this.document.ErrorCode != 0u)
            {
                System.Windows.Forms.Label label = this.statusLabel;
                uint errorCode = this.document.ErrorCode;
                // The label text joins three parts through Holder1302: text built from the error
                // code by SingletonHolder146, a string table entry, and ErrorInfo converted with
                // Converter2.ToText.
                InstanceHolder0832.Apply(label, Holder1302.Invoke(SingletonHolder146.Invoke(ref errorCode), StringTable.GetString(5981), Converter2.ToText(this.document.ErrorInfo)));
                InstanceHolder109.Apply(this.statusPicture, Holder093.Invoke());
                // Returning here keeps the stored status message hidden for as long as the error
                // code is nonzero.
                return;
            }
            // Without an error code the stored message is shown, which is an empty string after
            // any selection until a new message arrives.
            InstanceHolder0832.Apply(this.statusLabel, this.statusText);
            InstanceHolder109.Apply(this.statusPicture, null);
        }

        /// <summary>
        /// Components are disposed only when disposing is true. Holder0172 is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removal works with new delegate instances because delegates compare equal when
                // their target and method match. These five lines mirror the constructor's
                // subscriptions.
                AppState.CurrentContext.DocumentEvent -= new Context.DocumentEventHandler(this.OnDocumentEvent);
                AppState.CurrentContext.StepChanged -= new Context.StepChangedHandler(this.OnStepChanged);
                AppState.CurrentContext.ItemSelected -= new Context.ItemSelectedHandler(this.OnItemSelected);
                AppState.CurrentContext.DocumentRenamed -= new Context.DocumentRenamedHandler(this.OnDocumentRenamed);
                AppState.CurrentContext.StatusMessage -= new Context.StatusMessageHandler(this.OnStatusMessage);
            }
            if (disposing && this.Components != null)
            {
                ComponentDisposer.Apply(this.Components);
            }
            // Holder0172 receives the same disposing value and runs after the panel's own cleanup
            // for either value.
            Holder0172.Invoke(this, disposing);
        }

        /// <summary>
        /// Creates the controls, sets their look and designer defaults, and adds them to the panel.
        /// It also subscribes the range and unit handlers of both gauges.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = InstanceHolder124.Invoke(SingletonHolder0772.Invoke(typeof(DashboardPanel).TypeHandle));
            this.statusPicture = Holder0512.Invoke();
            this.timeGauge = new ImageSource();
            this.secondaryGauge = new ImageSource();
            this.primarySurface = new ImageSurface();
            this.statusLabel = Holder0712.Invoke();
            this.secondarySurface = new ImageSurface();
            this.timerButton = new ImageButton();
            InitBeginner.Apply(this.statusPicture);
            InstanceHolder1202.Invoke(this);
            BackgroundLayout.Apply(this.statusPicture, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(14592));
            StaticHolder47.Apply(this.statusPicture, new System.Drawing.Point(ResourceLookup.GetFlag(14596), ResourceLookup.GetFlag(14600)));
            NameSetter.Apply(this.statusPicture, StringTable.GetString(13429));
            SingletonHolder086.Apply(this.statusPicture, new System.Drawing.Size(ResourceLookup.GetFlag(14604), ResourceLookup.GetFlag(14608)));
            InstanceHolder034.Apply(this.statusPicture, ResourceLookup.GetFlag(14612));
            InstanceHolder1412.Apply(this.statusPicture, ResourceLookup.GetFlag(14616) != 0);
            this.timeGauge.IsTransparent = (ResourceLookup.GetFlag(14620) != 0);
            InstanceHolder003.Apply(this.timeGauge, InstanceHolder115.Invoke());
            BackgroundLayout.Apply(this.timeGauge, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(14624));
            this.timeGauge.AllowEdit = (ResourceLookup.GetFlag(14628) != 0);
            this.timeGauge.DecimalPlaces = ResourceLookup.GetFlag(14632);
            this.timeGauge.FaceColor = InstanceHolder038.Invoke();
            this.timeGauge.BorderColor = SingletonHolder0852.Invoke();
            this.timeGauge.TextColor = SingletonHolder1172.Invoke();
            this.timeGauge.NeedleColor = SingletonHolder122.Invoke();
            StaticHolder47.Apply(this.timeGauge, new System.Drawing.Point(ResourceLookup.GetFlag(14636), ResourceLookup.GetFlag(14640)));
            NameSetter.Apply(this.timeGauge, StringTable.GetString(13623));
            this.timeGauge.ScaleFactor = ResourceLookup.GetDouble(14644);
            this.timeGauge.HighlightColor = SingletonHolder122.Invoke();
            this.timeGauge.Style = (ImageSource.GaugeStyle)ResourceLookup.GetFlag(14652);
            this.timeGauge.Orientation = (ImageSource.GaugeOrientation)ResourceLookup.GetFlag(14656);
            this.timeGauge.ShowScale = (ResourceLookup.GetFlag(14660) != 0);
            this.timeGauge.ShowLimits = (ResourceLookup.GetFlag(14664) != 0);
            this.timeGauge.ShowValue = (ResourceLookup.GetFlag(14668) != 0);
            SingletonHolder086.Apply(this.timeGauge, new System.Drawing.Size(ResourceLookup.GetFlag(14672), ResourceLookup.GetFlag(14676)));
            SingletonHolder0782.Apply(this.timeGauge, ResourceLookup.GetFlag(14680));
            this.timeGauge.Precision = ResourceLookup.GetFlag(14684);
            this.timeGauge.Unit = StringTable.GetString(1240);
            this.timeGauge.Sensitivity = ResourceLookup.GetDouble(14688);
            ImageSource timeImageTarget = this.timeGauge;
            System.Drawing.Image[] timeImages = new System.Drawing.Image[ResourceLookup.GetFlag(14696)];
            timeImages[ResourceLookup.GetFlag(14700)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(13646));
            timeImages[ResourceLookup.GetFlag(14704)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(13687));
            timeImages[ResourceLookup.GetFlag(14708)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(13730));
            timeImages[ResourceLookup.GetFlag(14712)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(13773));
            timeImageTarget.Images = timeImages;
            this.timeGauge.UnitText = StringTable.GetString(13816);
            this.timeGauge.ValueColor = SingletonHolder1172.Invoke();
            this.timeGauge.ReadOnly = (ResourceLookup.GetFlag(14716) != 0);
            this.timeGauge.Value = ResourceLookup.GetDouble(14720);
            this.timeGauge.FormatString = StringTable.GetString(13837);
            this.timeGauge.RangeChanged += new System.EventHandler(this.OnTimeRangeChanged);
            this.timeGauge.UnitChanged += new System.EventHandler(this.OnTimeUnitChanged);
            this.secondaryGauge.IsTransparent = (ResourceLookup.GetFlag(14728) != 0);
            InstanceHolder003.Apply(this.secondaryGauge, InstanceHolder115.Invoke());
            BackgroundLayout.Apply(this.secondaryGauge, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(14732));
            this.secondaryGauge.AllowEdit = (ResourceLookup.GetFlag(14736) != 0);
            this.secondaryGauge.DecimalPlaces = ResourceLookup.GetFlag(14740);
            this.secondaryGauge.FaceColor = InstanceHolder038.Invoke();
            this.secondaryGauge.BorderColor = SingletonHolder0852.Invoke();
            this.secondaryGauge.TextColor = SingletonHolder1172.Invoke();
            this.secondaryGauge.NeedleColor = SingletonHolder122.Invoke();
            StaticHolder47.Apply(this.secondaryGauge, new System.Drawing.Point(ResourceLookup.GetFlag(14744), ResourceLookup.GetFlag(14748)));
            NameSetter.Apply(this.secondaryGauge, StringTable.GetString(6068));
            this.secondaryGauge.ScaleFactor = ResourceLookup.GetDouble(14752);
            this.secondaryGauge.HighlightColor = SingletonHolder122.Invoke();
            this.secondaryGauge.Style = (ImageSource.GaugeStyle)ResourceLookup.GetFlag(14760);
            this.secondaryGauge.Orientation = (ImageSource.GaugeOrientation)ResourceLookup.GetFlag(14764);
            this.secondaryGauge.ShowScale = (ResourceLookup.GetFlag(14768) != 0);
            this.secondaryGauge.ShowLimits = (ResourceLookup.GetFlag(14772) != 0);
            this.secondaryGauge.ShowValue = (ResourceLookup.GetFlag(14776) != 0);
            SingletonHolder086.Apply(this.secondaryGauge, new System.Drawing.Size(ResourceLookup.GetFlag(14780), ResourceLookup.GetFlag(14784)));
            SingletonHolder0782.Apply(this.secondaryGauge, ResourceLookup.GetFlag(14788));
            this.secondaryGauge.Precision = ResourceLookup.GetFlag(14792);
            this.secondaryGauge.Unit = StringTable.GetString(1240);
            this.secondaryGauge.Sensitivity = ResourceLookup.GetDouble(14796);
            ImageSource secondaryImageTarget = this.secondaryGauge;
            System.Drawing.Image[] secondaryImages = new System.Drawing.Image[ResourceLookup.GetFlag(14804)];
            secondaryImages[ResourceLookup.GetFlag(14808)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(13878));
            secondaryImages[ResourceLookup.GetFlag(14812)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(13919));
            secondaryImages[ResourceLookup.GetFlag(14816)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(13962));
            secondaryImages[ResourceLookup.GetFlag(14820)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(14005));
            secondaryImageTarget.Images = secondaryImages;
            this.secondaryGauge.UnitText = StringTable.GetString(13816);
            this.secondaryGauge.ValueColor = SingletonHolder1172.Invoke();
            this.secondaryGauge.ReadOnly = (ResourceLookup.GetFlag(14824) != 0);
            this.secondaryGauge.Value = ResourceLookup.GetDouble(14828);
            this.secondaryGauge.FormatString = StringTable.GetString(13837);
            this.secondaryGauge.RangeChanged += new System.EventHandler(this.OnSecondaryRangeChanged);
            this.secondaryGauge.UnitChanged += new System.EventHandler(this.OnSecondaryUnitChanged);
            this.primarySurface.ShowTag = (ResourceLookup.GetFlag(14836) != 0);
            this.primarySurface.TagDecimals = ResourceLookup.GetFlag(14840);
            this.primarySurface.TagBorderColor = SingletonHolder0852.Invoke();
            this.primarySurface.TagColor = SingletonHolder122.Invoke();
            this.primarySurface.TagUnitText = StringTable.GetString(14048);
            this.primarySurface.TagValue = ResourceLookup.GetDouble(14844);
            this.primarySurface.TagFormat = StringTable.GetString(14053);
            this.primarySurface.ShowTagUnit = (ResourceLookup.GetFlag(14852) != 0);
            InstanceHolder003.Apply(this.primarySurface, TransparentColor.Invoke());
            this.primarySurface.DecimalPlaces = ResourceLookup.GetFlag(14856);
            this.primarySurface.FaceColor = InstanceHolder038.Invoke();
            this.primarySurface.Rounded = (ResourceLookup.GetFlag(14860) != 0);
            this.primarySurface.Step = ResourceLookup.GetDouble(14864);
            this.primarySurface.BorderColor = SingletonHolder0852.Invoke();
            this.primarySurface.TextColor = SingletonHolder1172.Invoke();
            this.primarySurface.NeedleColor = SingletonHolder122.Invoke();
            StaticHolder47.Apply(this.primarySurface, new System.Drawing.Point(ResourceLookup.GetFlag(14872), ResourceLookup.GetFlag(14876)));
            SingletonHolder0922.Apply(this.primarySurface, new System.Windows.Forms.Padding(ResourceLookup.GetFlag(14880)));
            NameSetter.Apply(this.primarySurface, StringTable.GetString(14062));
            this.primarySurface.Segments = (uint)ResourceLookup.GetFlag(14884);
            this.primarySurface.ScaleFactor = ResourceLookup.GetDouble(14888);
            this.primarySurface.HighlightColor = SingletonHolder122.Invoke();
            this.primarySurface.Style = (ImageSurface.SurfaceStyle)ResourceLookup.GetFlag(14896);
            this.primarySurface.Orientation = (ImageSurface.SurfaceOrientation)ResourceLookup.GetFlag(14900);
            this.primarySurface.ShowScale = (ResourceLookup.GetFlag(14904) != 0);
            this.primarySurface.ShowLimits = (ResourceLookup.GetFlag(14908) != 0);
            this.primarySurface.ShowTicks = (ResourceLookup.GetFlag(14912) != 0);
            SingletonHolder086.Apply(this.primarySurface, new System.Drawing.Size(ResourceLookup.GetFlag(14916), ResourceLookup.GetFlag(14920)));
            SingletonHolder0782.Apply(this.primarySurface, ResourceLookup.GetFlag(14924));
            this.primarySurface.Precision = ResourceLookup.GetFlag(14928);
            this.primarySurface.Unit = StringTable.GetString(14107);
            this.primarySurface.UnitLabel = StringTable.GetString(14114);
            this.primarySurface.ValueColor = SingletonHolder1172.Invoke();
            this.primarySurface.ReadOnly = (ResourceLookup.GetFlag(14932) != 0);
            this.primarySurface.Value = ResourceLookup.GetDouble(14936);
            this.primarySurface.FormatString = StringTable.GetString(14127);
            Holder119.Apply(this.statusLabel, FontFactory.Invoke(StringTable.GetString(2197), ResourceLookup.GetFloat(14944), (System.Drawing.FontStyle)ResourceLookup.GetFlag(14948), (System.Drawing.GraphicsUnit)ResourceLookup.GetFlag(14952), (byte)ResourceLookup.GetFlag(14956)));
            InstanceHolder1002.Apply(this.statusLabel, SingletonHolder1172.Invoke());
            StaticHolder47.Apply(this.statusLabel, new System.Drawing.Point(ResourceLookup.GetFlag(14960), ResourceLookup.GetFlag(14964)));
            NameSetter.Apply(this.statusLabel, StringTable.GetString(13408));
            SingletonHolder086.Apply(this.statusLabel, new System.Drawing.Size(ResourceLookup.GetFlag(14968), ResourceLookup.GetFlag(14972)));
            SingletonHolder0782.Apply(this.statusLabel, ResourceLookup.GetFlag(14976));
            InstanceHolder015.Apply(this.statusLabel, (System.Drawing.ContentAlignment)ResourceLookup.GetFlag(14980));
            this.secondarySurface.ShowTag = (ResourceLookup.GetFlag(14984) != 0);
            this.secondarySurface.TagDecimals = ResourceLookup.GetFlag(14988);
            this.secondarySurface.TagBorderColor = SingletonHolder0852.Invoke();
            this.secondarySurface.TagColor = SingletonHolder122.Invoke();
            this.secondarySurface.TagUnitText = StringTable.GetString(14048);
            this.secondarySurface.TagValue = ResourceLookup.GetDouble(14992);
            this.secondarySurface.TagFormat = StringTable.GetString(14053);
            this.secondarySurface.ShowTagUnit = (ResourceLookup.GetFlag(15000) != 0);
            InstanceHolder003.Apply(this.secondarySurface, TransparentColor.Invoke());
            this.secondarySurface.DecimalPlaces = ResourceLookup.GetFlag(15004);
            this.secondarySurface.FaceColor = InstanceHolder038.Invoke();
            this.secondarySurface.Rounded = (ResourceLookup.GetFlag(15008) != 0);
            this.secondarySurface.Step = ResourceLookup.GetDouble(15012);
            this.secondarySurface.BorderColor = SingletonHolder0852.Invoke();
            this.secondarySurface.TextColor = SingletonHolder1172.Invoke();
            this.secondarySurface.NeedleColor = SingletonHolder122.Invoke();
            StaticHolder47.Apply(this.secondarySurface, new System.Drawing.Point(ResourceLookup.GetFlag(15020), ResourceLookup.GetFlag(15024)));
            SingletonHolder0922.Apply(this.secondarySurface, new System.Windows.Forms.Padding(ResourceLookup.GetFlag(15028)));
            NameSetter.Apply(this.secondarySurface, StringTable.GetString(14144));
            this.secondarySurface.Segments = (uint)ResourceLookup.GetFlag(15032);
            this.secondarySurface.ScaleFactor = ResourceLookup.GetDouble(15036);
            this.secondarySurface.HighlightColor = SingletonHolder122.Invoke();
            this.secondarySurface.Style = (ImageSurface.SurfaceStyle)ResourceLookup.GetFlag(15044);
            this.secondarySurface.Orientation = (ImageSurface.SurfaceOrientation)ResourceLookup.GetFlag(15048);
            this.secondarySurface.ShowScale = (ResourceLookup.GetFlag(15052) != 0);
            this.secondarySurface.ShowLimits = (ResourceLookup.GetFlag(15056) != 0);
            this.secondarySurface.ShowTicks = (ResourceLookup.GetFlag(15060) != 0);
            SingletonHolder086.Apply(this.secondarySurface, new System.Drawing.Size(ResourceLookup.GetFlag(15064), ResourceLookup.GetFlag(15068)));
            SingletonHolder0782.Apply(this.secondarySurface, ResourceLookup.GetFlag(15072));
            this.secondarySurface.Precision = ResourceLookup.GetFlag(15076);
            this.secondarySurface.Unit = StringTable.GetString(14107);
            this.secondarySurface.UnitLabel = StringTable.GetString(14114);
            this.secondarySurface.ValueColor = SingletonHolder1172.Invoke();
            this.secondarySurface.ReadOnly = (ResourceLookup.GetFlag(15080) != 0);
            this.secondarySurface.Value = ResourceLookup.GetDouble(15084);
            this.secondarySurface.FormatString = StringTable.GetString(14127);
            this.timerButton.IsTransparent = (ResourceLookup.GetFlag(15092) != 0);
            InstanceHolder003.Apply(this.timerButton, InstanceHolder115.Invoke());
            BackgroundLayout.Apply(this.timerButton, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(15096));
            this.timerButton.DecimalPlaces = ResourceLookup.GetFlag(15100);
            this.timerButton.FaceColor = InstanceHolder038.Invoke();
            StaticHolder47.Apply(this.timerButton, new System.Drawing.Point(ResourceLookup.GetFlag(15104), ResourceLookup.GetFlag(15108)));
            NameSetter.Apply(this.timerButton, StringTable.GetString(4280));
            this.timerButton.ScaleFactor = ResourceLookup.GetDouble(15112);
            this.timerButton.Style = (ImageButton.ButtonStyle)ResourceLookup.GetFlag(15120);
            this.timerButton.Orientation = (ImageButton.ButtonOrientation)ResourceLookup.GetFlag(15124);
            this.timerButton.ShowValue = (ResourceLookup.GetFlag(15128) != 0);
            SingletonHolder086.Apply(this.timerButton, new System.Drawing.Size(ResourceLookup.GetFlag(15132), ResourceLookup.GetFlag(15136)));
            SingletonHolder0782.Apply(this.timerButton, ResourceLookup.GetFlag(15140));
            ImageButton buttonImageTarget = this.timerButton;
            System.Drawing.Image[] buttonImages = new System.Drawing.Image[ResourceLookup.GetFlag(15144)];
            buttonImages[ResourceLookup.GetFlag(15148)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(14175));
            buttonImages[ResourceLookup.GetFlag(15152)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(14230));
            buttonImages[ResourceLookup.GetFlag(15156)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(14287));
            buttonImages[ResourceLookup.GetFlag(15160)] = (System.Drawing.Image)StaticHolder33.Apply(resources, StringTable.GetString(14344));
            buttonImageTarget.Images = buttonImages;
            this.timerButton.UnitText = StringTable.GetString(1699);
            this.timerButton.ValueColor = SingletonHolder1172.Invoke();
            this.timerButton.ReadOnly = (ResourceLookup.GetFlag(15164) != 0);
            this.timerButton.Blink = (ResourceLookup.GetFlag(15168) != 0);
            this.timerButton.Value = ResourceLookup.GetDouble(15172);
            this.timerButton.FormatString = StringTable.GetString(14401);
            AutoScaleModeSetter.Invoke(this, (System.Windows.Forms.AutoScaleMode)ResourceLookup.GetFlag(15180));
            InstanceHolder003.Apply(this, WhiteColor.Invoke());
            BackgroundImageSetter.Apply(this, SingletonHolder058.Invoke());
            BackgroundLayout.Apply(this, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(15184));
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.timerButton);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.secondarySurface);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.statusLabel);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.statusPicture);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.timeGauge);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.secondaryGauge);
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.primarySurface);
            InstanceHolder073.Apply(this, ResourceLookup.GetFlag(15188) != 0);
            NameSetter.Invoke(this, StringTable.GetString(14438));
            SingletonHolder086.Invoke(this, new System.Drawing.Size(ResourceLookup.GetFlag(15192), ResourceLookup.GetFlag(15196)));
            SingletonHolder1202.Apply(this.statusPicture);
            LayoutResumer.Invoke(this, ResourceLookup.GetFlag(15200) != 0);
        }

        /// <summary>
        /// These parameterless delegates wrap RefreshAll, LoadData and ApplyLayout so they can be
        /// passed to InstanceHolder1292.
        /// </summary>
        private delegate void RefreshDelegate();

        private delegate void LoadDataDelegate();

        private delegate void ApplyLayoutDelegate();
    }
}
