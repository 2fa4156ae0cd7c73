using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Torvomex.Library;

namespace App
{
    /// <summary>
    /// The main window: the header (logo with title texts, preview with clock and credit counter),
    /// the page title, the body panel that holds the pages and the ten soft keys along the bottom.
    /// </summary>
    public sealed partial class MainForm
    {
        private Timer retryTimer;
        private NavigationButton printButton;
        private NavigationButton backButton;
        private NavigationButton nextButton;
        private NavigationButton resetButton;
        private NavigationButton closeButton;
        private NavigationButton saveButton;
        private NavigationButton aboutButton;
        private NavigationButton helpButton;
        private NavigationButton exitButton;
        private NavigationButton optionsButton;
        private Panel bodyPanel;
        private SplashPanel imageRenderer;
        private Label statusLabel;
        private Label titleLabel;
        private Label versionLabel;
        private Label captionLabel;
        private Label footerLabel;
        private Label hintLabel;
        private Label messageLabel;
        private PictureBox logoBox;
        private PictureBox previewBox;
        private PictureBox iconBox;
        private ProgVersion sessionState;
        private bool isPaused;
        private uint licenseFlags;
        private UsageTracker usageTracker;

        /// <summary>
        /// The licence tier is chosen first and the open plan (the last plan's file) is made: the pages
        /// created below read both. The splash panel shows the loading progress until the pages are in.
        /// </summary>
        public MainForm()
        {
            Licensing.Initialize();
            AppState.Container = new ContainerPanel(ProgramSettings.LastTestPlanName, 0);
            // The last plan is read from its file, so a save does not write an empty plan over it.
            AppState.Container.Load();
            InitializeComponent();
            imageRenderer.Show();
            InitializeButtons();
            WirePageHandlers();
            LayoutControls();
            ShowStatusMessage();
            // The periodic tasks (unit poll, registration prompt, cleanup, preferences) start with
            // the main window.
            usageTracker = new UsageTracker();
            usageTracker.Start();
        }

        /// <summary>The loading progress, shown by the splash panel.</summary>
        private int progress
        {
            get => imageRenderer.StageNow;
            set => imageRenderer.StageNow = value;
        }

        private void InitializeComponent()
        {
            retryTimer = new Timer { Enabled = true };
            imageRenderer = new SplashPanel();
            sessionState = new ProgVersion();
            logoBox = new PictureBox { Bounds = new Rectangle(0, 0, 560, 80), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            previewBox = new PictureBox { Bounds = new Rectangle(560, 0, 240, 80), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            titleLabel = new Label { AutoSize = true, Location = new Point(8, 8) };
            versionLabel = new Label { AutoSize = true, Location = new Point(8, 32) };
            captionLabel = new Label { AutoSize = true, Location = new Point(8, 56) };
            footerLabel = new Label { AutoSize = true, Location = new Point(280, 56) };
            hintLabel = new Label { AutoSize = true, Location = new Point(568, 8) };
            messageLabel = new Label { AutoSize = true, Location = new Point(568, 32) };
            iconBox = new PictureBox { Bounds = new Rectangle(744, 8, 48, 48) };
            statusLabel = new Label { Bounds = new Rectangle(0, 80, 800, 24), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            bodyPanel = new Panel { Bounds = new Rectangle(0, 104, 800, 436), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            SuspendLayout();
            Controls.AddRange(new Control[] { titleLabel, versionLabel, captionLabel, footerLabel, hintLabel, messageLabel, iconBox, logoBox, previewBox, statusLabel, bodyPanel });
            NavigationButton[] keys = { printButton = new NavigationButton(), backButton = new NavigationButton(), nextButton = new NavigationButton(), resetButton = new NavigationButton(), closeButton = new NavigationButton(), saveButton = new NavigationButton(), aboutButton = new NavigationButton(), helpButton = new NavigationButton(), exitButton = new NavigationButton(), optionsButton = new NavigationButton() };
            for (int i = 0; i < keys.Length; i++)
            {
                keys[i].Bounds = new Rectangle(i * 80, 540, 80, 60);
                keys[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                Controls.Add(keys[i]);
            }
            ClientSize = new Size(800, 600);
            KeyPreview = true;
            Load += HandleFormLoad;
            KeyDown += HandleKeyDown;
            retryTimer.Tick += (s, e) =>
            {
                CheckHoverZone();
                UpdateClock();
            };
            SystemEvents.DisplaySettingsChanged += HandleSettingsChanged;
            // The timer ends with the window: no tick (nor a display change restarting it) reaches
            // the closed form while a later dialog, such as a store's error at exit, runs its loop.
            FormClosed += (s, e) =>
            {
                SystemEvents.DisplaySettingsChanged -= HandleSettingsChanged;
                retryTimer.Dispose();
            };
            ResumeLayout(false);
        }

        /// <summary>Shows the licence tier's name as the title, then the status image.</summary>
        private void RefreshStatus()
        {
            titleLabel.Text = Licensing.LicenseName;
            ShowLogo(SelectStatusImage());
        }

        private void ShowLogo(Image image)
        {
            logoBox.Image = image;
        }

        /// <summary>The paused image while a pause counts down, the status image otherwise.</summary>
        private Image SelectStatusImage()
        {
            return (Image)new ComponentResourceManager(typeof(MainForm)).GetObject(isPaused ? "PausedImage" : "StatusImage");
        }
    }
}
