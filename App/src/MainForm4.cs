namespace App
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Screen that switches between the overview and the detail views of the selected test step.
    /// </summary>
    public sealed class MainForm4 : BaseForm
    {
        /// <summary>
        /// Describes if the key states are updated on refresh.
        /// </summary>
        private bool isKeyStateActive;

        /// <summary>
        /// The host that shows the views.
        /// </summary>
        private ControlWrapper viewHost;

        /// <summary>
        /// The selected test step.
        /// </summary>
        private TestStep currentStep;

        /// <summary>
        /// The name of the overview.
        /// </summary>
        private string homeView;

        /// <summary>
        /// The name of the detail view.
        /// </summary>
        private string detailView;

        /// <summary>
        /// The name of the second detail view.
        /// </summary>
        private string subDetailView;

        /// <summary>
        /// The name of the view shown.
        /// </summary>
        private string activeView;

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The panel that holds the views.
        /// </summary>
        private System.Windows.Forms.Panel contentPanel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm4" /> class.
        /// </summary>
        public MainForm4()
        {
            // Only homeView gets a real name here. The detail names stay empty until the load
            // handler derives them from the selected step.
            this.homeView = StringTable.GetString(1268);
            this.detailView = string.Empty;
            this.subDetailView = string.Empty;
            this.activeView = string.Empty;

            // This must run before CreateViews, because contentPanel is only created inside
            // InitializeComponent.
            this.InitializeComponent();

            this.Title = StringTable.GetString(38117);
            this.TitleImage = Converter2.ToImage(StringTable.GetString(38132));

            Holder130.Invoke(this, ResourceLookup.GetFlag(47380) != 0);
            // OnFormLoad registers the navigation keys and shows the first view, so none of that
            // happens in the constructor.
            InstanceHolder0802.Invoke(this, new EventHandler(this.OnFormLoad));

            this.CreateViews();
        }

        /// <summary>
        /// Refreshes the key states.
        /// </summary>
        public override void ApplyState()
        {
            this.UpdateKeys();
        }

        /// <summary>
        /// Releases the resources used by the form.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The managed components are released only on an explicit dispose. The base call below
            // runs in both cases.
            if (disposing)
            {
                if (this.components != null)
                {
                    ComponentDisposer.Apply(this.components);
                }
            }

            InstanceHolder0902.Invoke(this, disposing);
        }

        /// <summary>
        /// Adds all views to the panel and prepares the view host.
        /// </summary>
        private void CreateViews()
        {
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new OverviewView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new ListPanel());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new PhotoGalleryView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new GradientEditorForm());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new ChartView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new StatisticsView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new DiagnosticsView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new SettingsForm());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new ReportForm());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new HistoryView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new DocumentView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new MediaView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new PrintView());
            InstanceHolder0412.Apply(InstanceHolder094.Apply(this.contentPanel), new GalleryForm());

            // The host is created only after all views are in the panel, so it wraps the filled
            // panel.
            this.viewHost = new ControlWrapper(this.contentPanel);
            this.viewHost.Initialize();
        }

        /// <summary>
        /// Registers the keys and shows the first view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnFormLoad(object sender, EventArgs e)
        {
            bool showHome = ClientOptions.ShowHomeOnStart;
            _ = ClientOptions.ActiveProfile;

            // When this check fails, no keys are registered, the detail names stay empty, and no
            // view is shown.
            if (Visible)
            {
                // Earlier key bindings are cleared before this screen's four handlers are
                // registered.
                StateManager.ClearKeys();
                StateManager.RegisterKey(ResourceLookup.GetFlag(47288), CommandKeys.Key, (StateManager.State)ResourceLookup.GetFlag(47292), new StepHandler(this.OnBack));
                StateManager.RegisterKey(ResourceLookup.GetFlag(47296), PageUpKeys.Key, (StateManager.State)ResourceLookup.GetFlag(47300), new StepHandler(this.OnPageUp));
                StateManager.RegisterKey(ResourceLookup.GetFlag(47304), PageDownKeys.Key, (StateManager.State)ResourceLookup.GetFlag(47308), new StepHandler(this.OnPageDown));
                StateManager.RegisterKey(ResourceLookup.GetFlag(47312), ForwardKeys.Key, (StateManager.State)ResourceLookup.GetFlag(47316), new StepHandler(this.OnForward));

                // The "as" cast yields null when the selected item is not a TestStep.
                this.currentStep = AppState.Items.GetItem(AppState.Current.SelectedIndex) as TestStep;

                // Without ShowHomeOnStart, activeView keeps its empty value when it is passed to
                // ShowView below.
                if (showHome)
                {
                    this.activeView = this.homeView;
                }

                this.detailView = Formatter.Invoke(StringTable.GetString(38053), InstanceHolder055.Apply(this.currentStep));
                // The second detail name is built from detailView, so it must follow the line
                // above.
                this.subDetailView = Formatter.Invoke(this.detailView, StringTable.GetString(38060));

                this.viewHost.ShowView(this.activeView, AppState.Items.GetItem(AppState.Current.SelectedIndex));
                this.UpdateKeys();
            }
        }

        /// <summary>
        /// Handles the page up key.
        /// </summary>
        private void OnPageUp()
        {
        }

        /// <summary>
        /// Handles the page down key.
        /// </summary>
        private void OnPageDown()
        {
        }

        /// <summary>
        /// Moves one view deeper.
        /// </summary>
        private void OnForward()
        {
            // The detail view is tried only under the home-view check and only if the host holds
            // it. Otherwise control falls through to the second detail view.
            if (InstanceHolder0712.Invoke(this.viewHost.CurrentView, this.homeView))
            {
                if (this.viewHost.HasView(this.detailView))
                {
                    if (InstanceHolder1192.Invoke(this.viewHost.CurrentView, this.detailView))
                    {
                        this.viewHost.ShowView(this.detailView, AppState.Items.GetItem(AppState.Current.SelectedIndex));
                        // activeView is updated together with every ShowView call so that it names
                        // the view on screen.
                        this.activeView = this.detailView;
                        return;
                    }
                }
            }

            if (this.viewHost.HasView(this.subDetailView))
            {
                if (InstanceHolder1192.Invoke(this.viewHost.CurrentView, this.subDetailView))
                {
                    this.viewHost.ShowView(this.subDetailView, AppState.Items.GetItem(AppState.Current.SelectedIndex));
                    this.activeView = this.subDetailView;
                    return;
                }
            }

            // This is reached when neither switch happened.
            ClientOptions.ShowMessage(StringTable.GetString(24886));
        }

        /// <summary>
        /// Moves one view back or leaves the screen.
        /// </summary>
        private void OnBack()
        {
            // Back steps one level: detail to home, then second detail to detail.
            if (InstanceHolder0712.Invoke(this.viewHost.CurrentView, this.detailView))
            {
                this.viewHost.ShowView(this.homeView, AppState.Items.GetItem(AppState.Current.SelectedIndex));
                this.activeView = this.homeView;
                return;
            }

            if (InstanceHolder0712.Invoke(this.viewHost.CurrentView, this.subDetailView))
            {
                this.viewHost.ShowView(this.detailView, AppState.Items.GetItem(AppState.Current.SelectedIndex));
                this.activeView = this.detailView;
                return;
            }

            // When neither check matches, the current state is reset before the screen closes.
            AppState.Current.ResetView();
            ClientOptions.CloseScreen();
        }

        /// <summary>
        /// Updates the key states.
        /// </summary>
        private void UpdateKeys()
        {
            // Key states change only while isKeyStateActive is set.
            if (this.isKeyStateActive)
            {
                StateManager.SetKeyState(ResourceLookup.GetFlag(47324), (StateManager.State)ResourceLookup.GetFlag(47328));
                StateManager.SetKeyState(ResourceLookup.GetFlag(47332), (StateManager.State)ResourceLookup.GetFlag(47336));
            }
        }

        /// <summary>
        /// Sets up the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentPanel = PanelFactory.Invoke();
            InstanceHolder1202.Invoke(this);

            StaticHolder47.Apply(this.contentPanel, new Point(ResourceLookup.GetFlag(47340), ResourceLookup.GetFlag(47344)));
            SingletonHolder0922.Apply(this.contentPanel, new Padding(ResourceLookup.GetFlag(47348)));
            NameSetter.Apply(this.contentPanel, StringTable.GetString(38063));
            SingletonHolder086.Apply(this.contentPanel, new Size(ResourceLookup.GetFlag(47352), ResourceLookup.GetFlag(47356)));
            SingletonHolder0782.Apply(this.contentPanel, ResourceLookup.GetFlag(47360));

            AutoScaleModeSetter.Invoke(this, (AutoScaleMode)ResourceLookup.GetFlag(47364));
            InstanceHolder003.Apply(this, WhiteColor.Invoke());
            InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), this.contentPanel);
            NameSetter.Invoke(this, StringTable.GetString(38094));
            SingletonHolder086.Invoke(this, new Size(ResourceLookup.GetFlag(47368), ResourceLookup.GetFlag(47372)));
            LayoutResumer.Invoke(this, ResourceLookup.GetFlag(47376) != 0);
        }
    }
}
