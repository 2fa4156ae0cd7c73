/*
 * Builds a screen that shows a pressure model's report text, two value fields, a last-test date
 * with a status line and icon, and a set of step buttons, and it reacts to the model's events. The
 * constructor creates the model, builds every control in InitializeComponent, then adjusts the
 * slots in InitializeSlots and subscribes to the model's Faulted and Changed events. On load the
 * form registers its buttons with StateManager and fills the slots while it is visible, then
 * refreshes status, title and buttons. Model events either run their work directly or wrap it in a
 * delegate handed to InstanceHolder1292 with the form, depending on what Holder0952 returns for a
 * control. TrialState2, ConfirmState and StateManager hold the shared state that this form reads
 * and writes.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Test-bench screen for the pressure check. It shows the last test date with a due or overdue
    /// status, the model's report text and two setpoint fields, and registers the Back, Home,
    /// Spare, Start and Stop buttons.
    /// </summary>
    public sealed class PreviewForm : BaseForm
    {
        /// <summary>
        /// The one model instance for this form: handlers call its Start and Shutdown and read its
        /// Status, IsRunning, ReportText and Messages.
        /// </summary>
        private PressureSignal Model;
        /// <summary>
        /// Taken from ControlHost.GetInstance in the constructor. OnBack and OnHome write its
        /// IsBusy flag after navigating.
        /// </summary>
        private ControlHost ResourceHolder;
        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer Components;
        private Panel ContentPanel;
        protected Label TitleLabel;
        /// <summary>
        /// Starts empty from InitializeComponent and later receives Model.ReportText through
        /// ShowReport.
        /// </summary>
        private RichTextBox BodyTextBox;
        /// <summary>
        /// UpdateButtons replaces its image from StartImages whenever the run state or mode
        /// changes.
        /// </summary>
        private PictureBox ThumbnailBox;
        /// <summary>
        /// Filled from PressureSetpoint on load. OnStartConfirmed sends that same setpoint to the
        /// model.
        /// </summary>
        private FieldBox PrimarySlot;
        /// <summary>
        /// CommitResult writes a message text into it, and OnModelFaulted tests it to decide how to
        /// run that commit.
        /// </summary>
        private FieldBox SecondarySlot;
        /// <summary>
        /// UpdateStatus sets its image to the warning icon or to null on each refresh.
        /// </summary>
        private PictureBox IconBox;
        /// <summary>
        /// UpdateStatus gives this label and StatusLabel the same color, so the two always change
        /// together.
        /// </summary>
        protected Label DateLabel;
        protected Label StatusLabel;

        public PreviewForm()
        {
            this.Model = new PressureSignal();
            this.ResourceHolder = ControlHost.GetInstance();
            // InitializeComponent must run before InitializeSlots and before any load handling,
            // because both dereference the slot, label and box fields that it creates.
            this.InitializeComponent();
            this.FormKey = StringTable.GetString(21905);
            this.FormTitle = Converter2.Localize(StringTable.GetString(21938));
            Holder130.Call(this, ResourceLookup.GetFlag(29968) != 0);
            // OnFormLoad is attached through InstanceHolder0802 only after the controls exist.
            InstanceHolder0802.Call(this, new EventHandler(this.OnFormLoad));
            // This runs after InitializeComponent, so its Images, DisplayMode, UnitText, Decimals
            // and ShowFrame values replace the ones set during layout.
            this.InitializeSlots();
        }

        /// <summary>
        /// Every value here is read from ResourceLookup or from shared image sets. The event
        /// subscriptions sit at the end, after both slots are fully configured.
        /// </summary>
        private void InitializeSlots()
        {
            this.SecondarySlot.Images = ErrorKeys.Images;
            this.SecondarySlot.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(29212);
            this.SecondarySlot.ShowFrame = ResourceLookup.GetFlag(29216) != 0;
            this.SecondarySlot.UnitText = ContentAlign.ToText((ContentAlign.AlignKind)ResourceLookup.GetFlag(29220));
            this.SecondarySlot.Decimals = ResourceLookup.GetFlag(29224);
            // ShowFrame is assigned twice; this later assignment is the one that stays.
            this.SecondarySlot.ShowFrame = ResourceLookup.GetFlag(29228) != 0;
            this.PrimarySlot.Images = PrimaryImages.Images;
            this.PrimarySlot.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(29232);
            this.PrimarySlot.ShowFrame = ResourceLookup.GetFlag(29236) != 0;
            this.PrimarySlot.UnitText = ChangeNotice.ToText((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(29240));
            this.PrimarySlot.Decimals = ResourceLookup.GetFlag(29244);
            // The upper part of the range comes from a licensing maximum passed through Holder051.
            // The other part is read from ResourceLookup.
            this.PrimarySlot.Range = new ItemCache<double>(Holder051.Call(Licensing.Current.GetMaximum((ChangeNotice.ChangeKind)ResourceLookup.GetFlag(29248))), ResourceLookup.GetValue(29252));
            this.PrimarySlot.ShowFrame = ResourceLookup.GetFlag(29260) != 0;
            // Both handlers may touch controls, so each one first checks whether it must route its
            // work through the form.
            this.Model.Faulted += new PressureSignal.FaultedHandler(this.OnModelFaulted);
            // The constructor runs this method once, so each handler is subscribed once per form
            // instance.
            this.Model.Changed += new PressureSignal.ChangedHandler(this.OnModelChanged);
        }

        /// <summary>
        /// Buttons and slot values are set up only while the page is visible. Status, title and
        /// buttons are refreshed either way.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // These two values are read but do not affect any branch below.
            bool online = ClientOptions.IsOnline;
            bool simulation = ClientOptions.IsSimulation;
            if (Visible)
            {
                // Clear runs before the five registrations so buttons from an earlier screen are
                // not left alongside them.
                StateManager.Clear();
                // Each registration pairs a slot id and initial state from ResourceLookup with an
                // image set and the handler that the button runs.
                StateManager.Register(ResourceLookup.GetFlag(29264), CommandKeys.Images, (StateManager.State)ResourceLookup.GetFlag(29268), new StepHandler(this.OnBack));
                StateManager.Register(ResourceLookup.GetFlag(29272), TitleKeys.Images, (StateManager.State)ResourceLookup.GetFlag(29276), new StepHandler(this.OnHome));
                StateManager.Register(ResourceLookup.GetFlag(29280), SpareImages.Images, (StateManager.State)ResourceLookup.GetFlag(29284), new StepHandler(this.OnSpare));
                StateManager.Register(ResourceLookup.GetFlag(29288), StartImages.Images, (StateManager.State)ResourceLookup.GetFlag(29292), new StepHandler(this.OnStart));
                StateManager.Register(ResourceLookup.GetFlag(29296), StopImages.Images, (StateManager.State)ResourceLookup.GetFlag(29300), new StepHandler(this.OnStop));
                bool loaded = ConfirmState.TryLoadState();
                // The stored setpoint is converted with ToString because slot values are text.
                this.PrimarySlot.Value = PressureSetpoint.Call().ToString();
                this.SecondarySlot.Value = SingletonHolder0332.Call().ToString();
            }
            // These three refreshes run whether or not the form is visible.
            this.UpdateStatus();
            this.UpdateTitle();
            this.UpdateButtons();
        }

        /// <summary>
        /// Refreshes only the title and the buttons. Status labels and slot values are left as they
        /// are.
        /// </summary>
        public override void ApplyState()
        {
            // The flag is written only when it is already set.
            if (ActiveSession.IsDirty)
            {
                ActiveSession.IsDirty = ResourceLookup.GetFlag(29304) != 0;
            }
            // Uses the same text setter and text source as UpdateTitle, but with a different
            // ResourceLookup key.
            InstanceHolder0832.Invoke(this.TitleLabel, ControlHost.GetInstance().Texts.GetText(ResourceLookup.GetFlag(29308)));
            this.UpdateButtons();
        }

        private void ShowReport()
        {
            // The report text replaces the box contents on every Changed event and is not
            // appended.
            InstanceHolder0832.Invoke(this.BodyTextBox, this.Model.ReportText);
        }

        /// <summary>
        /// Both branches end in ShowReport. The first hands it to the form as a PushAction instead
        /// of calling it directly.
        /// </summary>
        private void OnModelChanged()
        {
            if (Holder0952.Invoke(this.BodyTextBox))
            {
                PushAction action = new PushAction(this.ShowReport);
                // The delegate keeps ShowReport bound to this form, so the routed call updates
                // this form's BodyTextBox.
                object result = InstanceHolder1292.Call(this, action);
            }
            else
            {
                this.ShowReport();
            }
        }

        /// <summary>
        /// Does nothing unless Status is Ok. The date, the confirmation and the messages are saved
        /// before UpdateStatus, so the labels read the new date.
        /// </summary>
        private void CommitResult()
        {
            // The commit runs only when Model.Status equals PressureState.Inactive. Any other
            // status returns with nothing changed.
            if (this.Model.Status == PressureSignal.PressureState.Inactive)
            {
                this.SecondarySlot.Value = this.Model.Messages.GetText(ResourceLookup.GetFlag(29312));
                // The new date is stored before UpdateStatus runs below, so the date label shows
                // it straight away.
                TrialState2.LastTestDate = InstanceHolder0612.Call();
                ConfirmState.IsConfirmed = ResourceLookup.GetFlag(29316) != 0;
                SingletonHolder0942.Call(this.Model.Messages);
                // Save runs after IsConfirmed is written, so the saved state carries the new flag.
                ConfirmState.Save();
                this.UpdateStatus();
            }
        }

        /// <summary>
        /// Although this handles Faulted, the commit still depends on the Ok check inside
        /// CommitResult.
        /// </summary>
        private void OnModelFaulted()
        {
            // The test is made against SecondarySlot, the first control that CommitResult writes
            // to.
            if (Holder0952.Invoke(this.SecondarySlot))
            {
                CommitAction action = new CommitAction(this.CommitResult);
                object result = InstanceHolder1292.Call(this, action);
            }
            else
            {
                this.CommitResult();
            }
        }

        private void OnBack()
        {
            // The main form is shown only if it is not already the active form.
            if (ClientOptions.GetActiveForm() != ClientOptions.MainForm)
            {
                // Either way the busy flag below is written, even when no navigation happened.
                ClientOptions.ShowMainForm();
            }
            this.ResourceHolder.IsBusy = ResourceLookup.GetFlag(29320) != 0;
        }

        private void OnHome()
        {
            // Settings are saved before leaving, so the navigation cannot drop unsaved changes.
            ApplicationSettings.Instance.Save();
            // This runs only after the settings save has returned.
            ClientOptions.ShowHome();
            this.ResourceHolder.IsBusy = ResourceLookup.GetFlag(29324) != 0;
        }

        private void OnStartConfirmed(ConfirmDialog dialog, DialogResult result)
        {
            // Any other dialog result leaves the model idle.
            if (result == (DialogResult)ResourceLookup.GetFlag(29328))
            {
                // The setpoint goes to the model before Start, so the run uses the current value.
                Holder0552.Invoke(this.Model, PressureSetpoint.Call());
                // Start follows the setpoint hand-off, so a run never begins with a value older
                // than the one in PressureSetpoint at confirmation time.
                this.Model.Start();
            }
        }

        /// <summary>
        /// The confirmation prompt appears only when the feature flag is on and one of the two
        /// settings is set. Otherwise the page opens directly.
        /// </summary>
        private void OnStart()
        {
            if (FeatureFlag.IsEnabled)
            {
                // Either setting alone is enough to require the prompt, but only while
                // FeatureFlag.IsEnabled is true.
                if (ApplicationSettings.RequireConfirmation || ApplicationSettings.ShowWarnings)
                {
                    // OnStartConfirmed is passed as the callback, so the model starts only after
                    // the user answers, not here.
                    ConfirmDialog dialog = new ConfirmDialog(Converter2.Localize(StringTable.GetString(20929)), Converter2.Localize(StringTable.GetString(20996)), new ConfirmDialog.ConfirmCallback(this.OnStartConfirmed), (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(29332), (ConfirmDialog.Category)ResourceLookup.GetFlag(29336));
                    InstanceHolder011.Invoke(dialog);
                    SingletonHolder0522.Invoke(dialog);
                    // Without this return the page would open while the prompt is still pending.
                    return;
                }
            }
            // Reached when the feature flag is off, or when it is on but neither setting is set.
            bool opened = ClientOptions.OpenPage(StringTable.GetString(20879));
        }

        private void OnSpare()
        {
        }

        private void OnStop()
        {
            // Only the model is stopped here. Button states are refreshed elsewhere.
            this.Model.Shutdown();
        }

        private void UpdateTitle()
        {
            InstanceHolder0832.Invoke(this.TitleLabel, ControlHost.GetInstance().Texts.GetText(ResourceLookup.GetFlag(29340)));
        }

        /// <summary>
        /// The running and idle branches set different button states. When idle, one button and the
        /// thumbnail also depend on service or extended mode.
        /// </summary>
        private void UpdateButtons()
        {
            // The running branch sets four button states. The idle branch sets five fixed states
            // plus one that depends on the mode, each id and state read from ResourceLookup. The
            // thumbnail image comes from StartImages at an index that differs per branch.
            if (this.Model.IsRunning)
            {
                StateManager.SetState(ResourceLookup.GetFlag(29344), (StateManager.State)ResourceLookup.GetFlag(29348));
                StateManager.SetState(ResourceLookup.GetFlag(29352), (StateManager.State)ResourceLookup.GetFlag(29356));
                StateManager.SetState(ResourceLookup.GetFlag(29360), (StateManager.State)ResourceLookup.GetFlag(29364));
                StateManager.SetState(ResourceLookup.GetFlag(29368), (StateManager.State)ResourceLookup.GetFlag(29372));
                InstanceHolder109.Invoke(this.ThumbnailBox, StartImages.Images[ResourceLookup.GetFlag(29376)]);
            }
            else
            {
                StateManager.SetState(ResourceLookup.GetFlag(29380), (StateManager.State)ResourceLookup.GetFlag(29384));
                StateManager.SetState(ResourceLookup.GetFlag(29388), (StateManager.State)ResourceLookup.GetFlag(29392));
                StateManager.SetState(ResourceLookup.GetFlag(29396), (StateManager.State)ResourceLookup.GetFlag(29400));
                StateManager.SetState(ResourceLookup.GetFlag(29404), (StateManager.State)ResourceLookup.GetFlag(29408));
                StateManager.SetState(ResourceLookup.GetFlag(29412), (StateManager.State)ResourceLookup.GetFlag(29416));
                // Either mode is enough to take the first branch. Both branches set the same kind
                // of button state and thumbnail, but with different ResourceLookup keys.
                if (AppState.Current.HasServiceMode || AppState.Current.HasExtendedMode)
                {
                    StateManager.SetState(ResourceLookup.GetFlag(29420), (StateManager.State)ResourceLookup.GetFlag(29424));
                    InstanceHolder109.Invoke(this.ThumbnailBox, StartImages.Images[ResourceLookup.GetFlag(29428)]);
                }
                else
                {
                    StateManager.SetState(ResourceLookup.GetFlag(29432), (StateManager.State)ResourceLookup.GetFlag(29436));
                    InstanceHolder109.Invoke(this.ThumbnailBox, StartImages.Images[ResourceLookup.GetFlag(29440)]);
                }
            }
        }

        /// <summary>
        /// The status text is cleared and the default color chosen first, so nothing stale remains
        /// when neither condition holds.
        /// </summary>
        private void UpdateStatus()
        {
            Label dateLabel = this.DateLabel;
            Color color;
            DateTime date = TrialState2.LastTestDate;
            // The date is passed by ref and then replaced with the helper's result, and only that
            // result is formatted.
            date = SingletonHolder1092.Call(ref date);
            InstanceHolder0832.Invoke(dateLabel, DateFormatter.Call(ref date));
            InstanceHolder0832.Invoke(this.StatusLabel, string.Empty);
            // This default color comes from the same call used for the body text color in
            // InitializeComponent.
            color = SingletonHolder1172.Call();
            if (TrialState2.IsDueSoon)
            {
                InstanceHolder0832.Invoke(this.StatusLabel, TrialState2.Messages.GetText(ResourceLookup.GetFlag(29444)));
                // Example: when the check is due soon but not overdue, the status shows the
                // due-soon text in this color.
                color = StaticHolder01.Call();
            }
            // This check runs after the due-soon check, so when both are true the overdue text and
            // color win.
            if (TrialState2.IsOverdue)
            {
                InstanceHolder0832.Invoke(this.StatusLabel, TrialState2.Messages.GetText(ResourceLookup.GetFlag(29448)));
                // When both checks are true, the due-soon text and color set just above are
                // overwritten here.
                color = SingletonHolder122.Call();
            }
            // Both labels receive whichever color is left after the two checks.
            InstanceHolder1002.Invoke(this.DateLabel, color);
            InstanceHolder1002.Invoke(this.StatusLabel, color);
            PictureBox iconBox = this.IconBox;
            // A null image clears the icon. The warning shows only when overdue and confirmed
            // together.
            Image icon = null;
            // Example: when the check is overdue but IsConfirmed is false, the status still shows
            // the overdue text, but the icon is cleared.
            if (TrialState2.IsOverdue && ConfirmState.IsConfirmed)
            {
                icon = PreviewImages.WarningIcon;
            }
            InstanceHolder109.Invoke(iconBox, icon);
            // The size mode and the following call are applied again on each refresh, after the
            // image is set.
            SingletonHolder126.Invoke(this.IconBox, (PictureBoxSizeMode)ResourceLookup.GetFlag(29452));
            SingletonHolder0482.Invoke(this.IconBox);
        }

        protected override void Dispose(bool disposing)
        {
            // Components may be null; the container is released only when disposing is true.
            if (disposing)
            {
                if (this.Components != null)
                {
                    ComponentDisposer.Invoke(this.Components);
                }
            }
            // The base disposal call runs for both values of disposing.
            InstanceHolder0902.Call(this, disposing);
        }

        /// <summary>
        /// Creates every control, reads fonts, positions, sizes, names and images from StringTable,
        /// ResourceLookup and the form's resource manager, and places the labels, icon, slots and
        /// thumbnail in ContentPanel and the body box and panel on the form. This all runs between
        /// the InstanceHolder1202 calls at the start and the LayoutResumer calls at the end. The
        /// slot Value set here is replaced on load when the form is visible.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = InstanceHolder124.Call(SingletonHolder0772.Call(typeof(PreviewForm).TypeHandle));
            this.BodyTextBox = RichTextBoxFactory.Call();
            this.ContentPanel = PanelFactory.Call();
            this.DateLabel = Holder0712.Call();
            this.IconBox = Holder0512.Call();
            this.PrimarySlot = new FieldBox();
            this.SecondarySlot = new FieldBox();
            this.ThumbnailBox = Holder0512.Call();
            this.TitleLabel = Holder0712.Call();
            this.StatusLabel = Holder0712.Call();
            InstanceHolder1202.Invoke(this.ContentPanel);
            InitBeginner.Invoke(this.IconBox);
            InitBeginner.Invoke(this.ThumbnailBox);
            InstanceHolder1202.Call(this);
            InstanceHolder003.Invoke(this.BodyTextBox, WhiteColor.Call());
            Holder119.Invoke(this.BodyTextBox, FontFactory.Call(StringTable.GetString(2197), ResourceLookup.GetSingle(29456), (FontStyle)ResourceLookup.GetFlag(29460), (GraphicsUnit)ResourceLookup.GetFlag(29464), (byte)ResourceLookup.GetFlag(29468)));
            InstanceHolder1002.Invoke(this.BodyTextBox, SingletonHolder1172.Call());
            StaticHolder47.Invoke(this.BodyTextBox, new Point(ResourceLookup.GetFlag(29472), ResourceLookup.GetFlag(29476)));
            NameSetter.Invoke(this.BodyTextBox, StringTable.GetString(21039));
            ReadOnlySetter.Invoke(this.BodyTextBox, ResourceLookup.GetFlag(29480) != 0);
            SingletonHolder086.Invoke(this.BodyTextBox, new Size(ResourceLookup.GetFlag(29484), ResourceLookup.GetFlag(29488)));
            SingletonHolder0782.Invoke(this.BodyTextBox, ResourceLookup.GetFlag(29492));
            InstanceHolder0832.Invoke(this.BodyTextBox, string.Empty);
            BackgroundImageSetter.Invoke(this.ContentPanel, InstanceHolder068.Call());
            BackgroundLayout.Invoke(this.ContentPanel, (ImageLayout)ResourceLookup.GetFlag(29496));
            InstanceHolder0412.Invoke(InstanceHolder094.Invoke(this.ContentPanel), this.StatusLabel);
            InstanceHolder0412.Invoke(InstanceHolder094.Invoke(this.ContentPanel), this.DateLabel);
            InstanceHolder0412.Invoke(InstanceHolder094.Invoke(this.ContentPanel), this.IconBox);
            InstanceHolder0412.Invoke(InstanceHolder094.Invoke(this.ContentPanel), this.PrimarySlot);
            InstanceHolder0412.Invoke(InstanceHolder094.Invoke(this.ContentPanel), this.SecondarySlot);
            InstanceHolder0412.Invoke(InstanceHolder094.Invoke(this.ContentPanel), this.ThumbnailBox);
            InstanceHolder0412.Invoke(InstanceHolder094.Invoke(this.ContentPanel), this.TitleLabel);
            StaticHolder47.Invoke(this.ContentPanel, new Point(ResourceLookup.GetFlag(29500), ResourceLookup.GetFlag(29504)));
            NameSetter.Invoke(this.ContentPanel, StringTable.GetString(21054));
            SingletonHolder086.Invoke(this.ContentPanel, new Size(ResourceLookup.GetFlag(29508), ResourceLookup.GetFlag(29512)));
            SingletonHolder0782.Invoke(this.ContentPanel, ResourceLookup.GetFlag(29516));
            AutoSizeSetter.Invoke(this.DateLabel, ResourceLookup.GetFlag(29520) != 0);
            InstanceHolder003.Invoke(this.DateLabel, WhiteColor.Call());
            Holder119.Invoke(this.DateLabel, FontFactory.Call(StringTable.GetString(2197), ResourceLookup.GetSingle(29524), (FontStyle)ResourceLookup.GetFlag(29528), (GraphicsUnit)ResourceLookup.GetFlag(29532), (byte)ResourceLookup.GetFlag(29536)));
            StaticHolder47.Invoke(this.DateLabel, new Point(ResourceLookup.GetFlag(29540), ResourceLookup.GetFlag(29544)));
            InstanceHolder132.Invoke(this.DateLabel, new Size(ResourceLookup.GetFlag(29548), ResourceLookup.GetFlag(29552)));
            SingletonHolder106.Invoke(this.DateLabel, new Size(ResourceLookup.GetFlag(29556), ResourceLookup.GetFlag(29560)));
            NameSetter.Invoke(this.DateLabel, StringTable.GetString(21085));
            SingletonHolder086.Invoke(this.DateLabel, new Size(ResourceLookup.GetFlag(29564), ResourceLookup.GetFlag(29568)));
            SingletonHolder0782.Invoke(this.DateLabel, ResourceLookup.GetFlag(29572));
            Holder108.Invoke(this.IconBox, (AnchorStyles)ResourceLookup.GetFlag(29576));
            BackgroundLayout.Invoke(this.IconBox, (ImageLayout)ResourceLookup.GetFlag(29580));
            Holder130.Invoke(this.IconBox, ResourceLookup.GetFlag(29584) != 0);
            Holder0382.Invoke(this.IconBox, null);
            Holder115.Invoke(this.IconBox, (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21116)));
            StaticHolder47.Invoke(this.IconBox, new Point(ResourceLookup.GetFlag(29588), ResourceLookup.GetFlag(29592)));
            SingletonHolder0922.Invoke(this.IconBox, new Padding(ResourceLookup.GetFlag(29596)));
            InstanceHolder132.Invoke(this.IconBox, new Size(ResourceLookup.GetFlag(29600), ResourceLookup.GetFlag(29604)));
            SingletonHolder106.Invoke(this.IconBox, new Size(ResourceLookup.GetFlag(29608), ResourceLookup.GetFlag(29612)));
            NameSetter.Invoke(this.IconBox, StringTable.GetString(21179));
            SingletonHolder086.Invoke(this.IconBox, new Size(ResourceLookup.GetFlag(29616), ResourceLookup.GetFlag(29620)));
            InstanceHolder034.Invoke(this.IconBox, ResourceLookup.GetFlag(29624));
            InstanceHolder1412.Invoke(this.IconBox, ResourceLookup.GetFlag(29628) != 0);
            SingletonHolder0452.Invoke(this.IconBox, ResourceLookup.GetFlag(29632) != 0);
            this.PrimarySlot.IsReadOnly = ResourceLookup.GetFlag(29636) != 0;
            InstanceHolder003.Invoke(this.PrimarySlot, InstanceHolder115.Call());
            BackgroundLayout.Invoke(this.PrimarySlot, (ImageLayout)ResourceLookup.GetFlag(29640));
            this.PrimarySlot.Decimals = ResourceLookup.GetFlag(29644);
            this.PrimarySlot.BorderColor = InstanceHolder038.Call();
            this.PrimarySlot.FocusColor = SingletonHolder0852.Call();
            StaticHolder47.Invoke(this.PrimarySlot, new Point(ResourceLookup.GetFlag(29648), ResourceLookup.GetFlag(29652)));
            NameSetter.Invoke(this.PrimarySlot, StringTable.GetString(21216));
            this.PrimarySlot.Factor = ResourceLookup.GetValue(29656);
            this.PrimarySlot.ValueColor = SingletonHolder122.Call();
            this.PrimarySlot.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(29664);
            this.PrimarySlot.ShowButtons = ResourceLookup.GetFlag(29668) != 0;
            SingletonHolder086.Invoke(this.PrimarySlot, new Size(ResourceLookup.GetFlag(29672), ResourceLookup.GetFlag(29676)));
            SingletonHolder0782.Invoke(this.PrimarySlot, ResourceLookup.GetFlag(29680));
            FieldBox primary = this.PrimarySlot;
            Image[] primaryImages = new Image[ResourceLookup.GetFlag(29684)];
            primaryImages[ResourceLookup.GetFlag(29688)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21251));
            primaryImages[ResourceLookup.GetFlag(29692)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21304));
            primaryImages[ResourceLookup.GetFlag(29696)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21359));
            primaryImages[ResourceLookup.GetFlag(29700)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21414));
            primary.Images = primaryImages;
            this.PrimarySlot.UnitText = StringTable.GetString(1699);
            this.PrimarySlot.TextColor = SingletonHolder1172.Call();
            this.PrimarySlot.ShowFrame = ResourceLookup.GetFlag(29704) != 0;
            this.PrimarySlot.Step = ResourceLookup.GetValue(29708);
            this.PrimarySlot.Value = StringTable.GetString(21469);
            this.SecondarySlot.IsReadOnly = ResourceLookup.GetFlag(29716) != 0;
            InstanceHolder003.Invoke(this.SecondarySlot, InstanceHolder115.Call());
            BackgroundLayout.Invoke(this.SecondarySlot, (ImageLayout)ResourceLookup.GetFlag(29720));
            this.SecondarySlot.Decimals = ResourceLookup.GetFlag(29724);
            this.SecondarySlot.BorderColor = InstanceHolder038.Call();
            this.SecondarySlot.FocusColor = SingletonHolder0852.Call();
            StaticHolder47.Invoke(this.SecondarySlot, new Point(ResourceLookup.GetFlag(29728), ResourceLookup.GetFlag(29732)));
            NameSetter.Invoke(this.SecondarySlot, StringTable.GetString(21498));
            this.SecondarySlot.Factor = ResourceLookup.GetValue(29736);
            this.SecondarySlot.ValueColor = SingletonHolder122.Call();
            this.SecondarySlot.DisplayMode = (FieldBox.ButtonDisplayMode)ResourceLookup.GetFlag(29744);
            this.SecondarySlot.ShowButtons = ResourceLookup.GetFlag(29748) != 0;
            SingletonHolder086.Invoke(this.SecondarySlot, new Size(ResourceLookup.GetFlag(29752), ResourceLookup.GetFlag(29756)));
            SingletonHolder0782.Invoke(this.SecondarySlot, ResourceLookup.GetFlag(29760));
            FieldBox secondary = this.SecondarySlot;
            Image[] secondaryImages = new Image[ResourceLookup.GetFlag(29764)];
            secondaryImages[ResourceLookup.GetFlag(29768)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21533));
            secondaryImages[ResourceLookup.GetFlag(29772)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21586));
            secondaryImages[ResourceLookup.GetFlag(29776)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21641));
            secondaryImages[ResourceLookup.GetFlag(29780)] = (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21696));
            secondary.Images = secondaryImages;
            this.SecondarySlot.UnitText = StringTable.GetString(1699);
            this.SecondarySlot.TextColor = SingletonHolder1172.Call();
            this.SecondarySlot.ShowFrame = ResourceLookup.GetFlag(29784) != 0;
            this.SecondarySlot.Step = ResourceLookup.GetValue(29788);
            this.SecondarySlot.Value = StringTable.GetString(21469);
            BackgroundImageSetter.Invoke(this.ThumbnailBox, (Image)StaticHolder33.Invoke(resources, StringTable.GetString(21751)));
            BackgroundLayout.Invoke(this.ThumbnailBox, (ImageLayout)ResourceLookup.GetFlag(29796));
            StaticHolder47.Invoke(this.ThumbnailBox, new Point(ResourceLookup.GetFlag(29800), ResourceLookup.GetFlag(29804)));
            NameSetter.Invoke(this.ThumbnailBox, StringTable.GetString(21808));
            SingletonHolder086.Invoke(this.ThumbnailBox, new Size(ResourceLookup.GetFlag(29808), ResourceLookup.GetFlag(29812)));
            InstanceHolder034.Invoke(this.ThumbnailBox, ResourceLookup.GetFlag(29816));
            InstanceHolder1412.Invoke(this.ThumbnailBox, ResourceLookup.GetFlag(29820) != 0);
            AutoSizeSetter.Invoke(this.TitleLabel, ResourceLookup.GetFlag(29824) != 0);
            InstanceHolder003.Invoke(this.TitleLabel, WhiteColor.Call());
            Holder130.Invoke(this.TitleLabel, ResourceLookup.GetFlag(29828) != 0);
            Holder119.Invoke(this.TitleLabel, FontFactory.Call(StringTable.GetString(2197), ResourceLookup.GetSingle(29832), (FontStyle)ResourceLookup.GetFlag(29836), (GraphicsUnit)ResourceLookup.GetFlag(29840), (byte)ResourceLookup.GetFlag(29844)));
            StaticHolder47.Invoke(this.TitleLabel, new Point(ResourceLookup.GetFlag(29848), ResourceLookup.GetFlag(29852)));
            InstanceHolder132.Invoke(this.TitleLabel, new Size(ResourceLookup.GetFlag(29856), ResourceLookup.GetFlag(29860)));
            SingletonHolder106.Invoke(this.TitleLabel, new Size(ResourceLookup.GetFlag(29864), ResourceLookup.GetFlag(29868)));
            NameSetter.Invoke(this.TitleLabel, StringTable.GetString(21833));
            SingletonHolder086.Invoke(this.TitleLabel, new Size(ResourceLookup.GetFlag(29872), ResourceLookup.GetFlag(29876)));
            SingletonHolder0782.Invoke(this.TitleLabel, ResourceLookup.GetFlag(29880));
            AutoSizeSetter.Invoke(this.StatusLabel, ResourceLookup.GetFlag(29884) != 0);
            InstanceHolder003.Invoke(this.StatusLabel, WhiteColor.Call());
            Holder119.Invoke(this.StatusLabel, FontFactory.Call(StringTable.GetString(2197), ResourceLookup.GetSingle(29888), (FontStyle)ResourceLookup.GetFlag(29892), (GraphicsUnit)ResourceLookup.GetFlag(29896), (byte)ResourceLookup.GetFlag(29900)));
            StaticHolder47.Invoke(this.StatusLabel, new Point(ResourceLookup.GetFlag(29904), ResourceLookup.GetFlag(29908)));
            InstanceHolder132.Invoke(this.StatusLabel, new Size(ResourceLookup.GetFlag(29912), ResourceLookup.GetFlag(29916)));
            SingletonHolder106.Invoke(this.StatusLabel, new Size(ResourceLookup.GetFlag(29920), ResourceLookup.GetFlag(29924)));
            NameSetter.Invoke(this.StatusLabel, StringTable.GetString(21868));
            SingletonHolder086.Invoke(this.StatusLabel, new Size(ResourceLookup.GetFlag(29928), ResourceLookup.GetFlag(29932)));
            SingletonHolder0782.Invoke(this.StatusLabel, ResourceLookup.GetFlag(29936));
            Holder1282.Call(this, new SizeF(ResourceLookup.GetSingle(29940), ResourceLookup.GetSingle(29944)));
            AutoScaleModeSetter.Call(this, (AutoScaleMode)ResourceLookup.GetFlag(29948));
            InstanceHolder003.Invoke(this, WhiteColor.Call());
            InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.BodyTextBox);
            InstanceHolder0412.Invoke(InstanceHolder094.Call(this), this.ContentPanel);
            NameSetter.Call(this, StringTable.GetString(21905));
            SingletonHolder086.Call(this, new Size(ResourceLookup.GetFlag(29952), ResourceLookup.GetFlag(29956)));
            LayoutResumer.Invoke(this.ContentPanel, ResourceLookup.GetFlag(29960) != 0);
            InstanceHolder0142.Invoke(this.ContentPanel);
            SingletonHolder1202.Invoke(this.IconBox);
            SingletonHolder1202.Invoke(this.ThumbnailBox);
            LayoutResumer.Call(this, ResourceLookup.GetFlag(29964) != 0);
        }

        /// <summary>
        /// Used to route CommitResult through the form.
        /// </summary>
        private delegate void CommitAction();

        /// <summary>
        /// Used to route ShowReport through the form.
        /// </summary>
        private delegate void PushAction();
    }
}
