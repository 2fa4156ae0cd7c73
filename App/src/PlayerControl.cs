/*
 * Shows the current step of a PageGrid page as a gauge, a time field, three navigation buttons, a
 * guide player with a picture box and a message label, and records OK/NG results into that step.
 * AppState.Events drives it: OnStepChanged swaps in the page for the new index, and RefreshLayout
 * and the step handlers redraw through UpdateDisplay. OnItemChanged and OnNameChanged roll step
 * results up into the page result. currentPage and lastStepNo are the shared state, and syncRoot
 * guards the step swap and the redraw in RefreshLayout. The constructor attaches four event
 * handlers and Dispose detaches the same four, so the two lists must be kept matching.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    public sealed class PlayerControl : BaseForm2
    {
        public PlayerControl()
            : base()
        {
            // syncRoot is created before InitializeComponent and before the event subscriptions
            // below, so the lock object exists before OnStepChanged or RefreshLayout can run.
            syncRoot = new object();
            // Must run before the lines that follow, because they set properties on controls that
            // InitializeComponent creates; those fields are null until it returns.
            InitializeComponent();

            SingletonHolder0912.Run( this, ResourceLookup.GetFlag( 24700 ) != 0 );
            Holder021.Run( this, new System.EventHandler( PlayerControl_Shown ) );
            SingletonHolder126.Apply( statusPictureBox, ( System.Windows.Forms.PictureBoxSizeMode )ResourceLookup.GetFlag( 24704 ) );

            // Images, DecimalPlaces, ShowUnit and UnitText were already given designer values in
            // InitializeComponent; the assignments here run later and replace them.
            secondaryGauge.Images = GaugeImageSet.Images;
            // ScaleRange is assigned only here, from the MeasurementSettings.Current bounds
            // converted to a unit kind and passed through Holder051.Run. The per-step LimitRange
            // is set separately in UpdateLimitRange.
            secondaryGauge.ScaleRange = new ItemCache<double>(
                Holder051.Run( MeasurementSettings.Current.Lower.ConvertTo( ( ChangeNotice.ChangeKind )ResourceLookup.GetFlag( 24708 ) ) ),
                Holder051.Run( MeasurementSettings.Current.Upper.ConvertTo( ( ChangeNotice.ChangeKind )ResourceLookup.GetFlag( 24712 ) ) ) );
            // WarningRange is fixed for the control's lifetime; only LimitRange changes with the
            // step.
            secondaryGauge.WarningRange = new ItemCache<double>( ResourceLookup.GetDouble( 24716 ), ResourceLookup.GetDouble( 24724 ) );
            secondaryGauge.UnitText = ChangeNotice.GetUnitText( ( ChangeNotice.ChangeKind )ResourceLookup.GetFlag( 24732 ) );
            secondaryGauge.DecimalPlaces = ResourceLookup.GetFlag( 24736 );
            secondaryGauge.ShowUnit = ResourceLookup.GetFlag( 24740 ) != 0;

            // As with the gauge, these replace the Images, UnitText and DecimalPlaces set in
            // InitializeComponent.
            timeField.Images = TimeFieldImageSet.Images;
            timeField.UnitText = Label2.GetUnitText( ( Label2.TokenKind )ResourceLookup.GetFlag( 24744 ) );
            timeField.DecimalPlaces = ResourceLookup.GetFlag( 24748 );

            okButton.ButtonImages = OkButtonImageSet.Images;
            SingletonHolder0912.Apply( okButton, ResourceLookup.GetFlag( 24752 ) != 0 );
            ngButton.ButtonImages = NgButtonImageSet.Images;
            SingletonHolder0912.Apply( ngButton, ResourceLookup.GetFlag( 24756 ) != 0 );
            reloadButton.ButtonImages = ReloadButtonImageSet.Images;
            SingletonHolder0912.Apply( reloadButton, ResourceLookup.GetFlag( 24760 ) != 0 );

            Holder1142.Apply( SingletonHolder0822.Apply( guidePlayer ), StringTable.GetString( 17502 ), ResourceLookup.GetFlag( 24764 ) != 0 );
            SingletonHolder126.Apply( guidePictureBox, ( System.Windows.Forms.PictureBoxSizeMode )ResourceLookup.GetFlag( 24768 ) );

            // Each handler added here is removed in Dispose; a handler added without its removal
            // there would keep this control reachable from AppState.Events.
            AppState.Events.Reset += new Context.ResetHandler( OnReset );
            AppState.Events.ItemChanged += new Context.ItemChangedHandler( OnItemChanged );
            AppState.Events.StepChanged += new Context.StepChangedHandler( OnStepChanged );
            AppState.Events.NameChanged += new Context.NameChangedHandler( OnNameChanged );
        }

        #region Variables
        private static ControlHost controlHost = ControlHost.Create();

        /// <summary>
        /// Page for the index last passed to OnStepChanged; it is null when the item at that index
        /// is not a PageGrid, and then Shown, OnStepChanged, RefreshLayout and UpdateDisplay do
        /// nothing to the display.
        /// </summary>
        private PageGrid currentPage;
        /// <summary>
        /// Step number drawn by the last UpdateDisplay; OnStepChanged also sets it from a lookup
        /// value, and UpdateDisplay recomputes the limit range only when CurrentStep differs from
        /// it.
        /// </summary>
        private int lastStepNo;
        private object syncRoot;
        private System.ComponentModel.IContainer Components;
        private System.Windows.Forms.PictureBox statusPictureBox;
        private System.Windows.Forms.Label messageLabel;
        private AxWMPLib.AxWindowsMediaPlayer guidePlayer;
        private ImageSource secondaryGauge;
        private NavigationButton okButton;
        private NavigationButton ngButton;
        private System.Windows.Forms.PictureBox guidePictureBox;
        private FieldBox timeField;
        private NavigationButton reloadButton;
        #endregion Variables

        #region Delegate
        /// <summary>
        /// Both delegate types let UpdateLimitRange and UpdateDisplay be handed, with their
        /// signatures, to InstanceHolder1292.Run and Holder109.Run in OnStepChanged.
        /// </summary>
        private delegate void CompletionCallback();
        private delegate void StepCompleteHandler( bool StepComplete );
        #endregion Delegate

        #region Events
        /// <summary>
        /// Covers a page that was set before the control was shown: it calls Holder130.Run with a
        /// lookup flag and loads the current step's limits.
        /// </summary>
        private void PlayerControl_Shown( object sender, System.EventArgs e )
        {
            if( currentPage != null )
            {
                Holder130.Run( this, ResourceLookup.GetFlag( 24036 ) != 0 );
                UpdateLimitRange();
            }
        }

        private void OnStepChanged( object sender, int index )
        {
            lock( syncRoot )
            {
                // Only the swap of lastStepNo and currentPage is locked; the redraw below runs
                // outside the lock and reads currentPage again.
                lastStepNo = ResourceLookup.GetFlag( 24044 );
                currentPage = AppState.Items.GetItem( index ) as PageGrid;
            }

            if( currentPage != null )
            {
                // Two paths reach the same pair of calls: when Holder0952.Apply on the gauge
                // returns true, both methods are passed as delegates to InstanceHolder1292.Run and
                // Holder109.Run; otherwise they are called directly. The return keeps the direct
                // calls from also running on the first path.
                if( Holder0952.Apply( secondaryGauge ) )
                {
                    CompletionCallback callback = new CompletionCallback( UpdateLimitRange );
                    InstanceHolder1292.Run( this, callback );
                    StepCompleteHandler handler = new StepCompleteHandler( UpdateDisplay );
                    // The array's length and slot come from lookups; its contents are the
                    // arguments for UpdateDisplay, whose only parameter is one bool.
                    object[] args = new object[ ResourceLookup.GetFlag( 24048 ) ];
                    args[ ResourceLookup.GetFlag( 24052 ) ] = ResourceLookup.GetFlag( 24056 ) != 0;
                    Holder109.Run( this, handler, args );
                    return;
                }
                UpdateLimitRange();
                UpdateDisplay( ResourceLookup.GetFlag( 24060 ) != 0 );
            }
        }

        private void OnReset( object sender )
        {
        }

        private void OnItemChanged( object sender, int index )
        {
            // The page test uses AppState.Events.CurrentIndex, not the index argument, so the
            // handler acts on the current item whichever index changed.
            if( currentPage != null && AppState.Items.GetItem( AppState.Events.CurrentIndex ) is PageGrid )
            {
                UpdatePageResult();
            }
        }

        /// <summary>
        /// Runs only while the page result is None, so a page that already has a result keeps it.
        /// The result starts at a lookup value, then each visited step (starting index and stride
        /// from lookups) can overwrite it: a step with a None primary or secondary result sets one
        /// value, and a step whose result equals a lookup code sets another. Later steps, and
        /// within a step the second test, win; for example, a step 0 that matches the second test
        /// followed by a step 2 with a None primary leaves the None-case value.
        /// </summary>
        private void UpdatePageResult()
        {
            if( currentPage.Result == Callback.None )
            {
                currentPage.Result = ( Callback )ResourceLookup.GetFlag( 24064 );
                for( int i = ResourceLookup.GetFlag( 24068 ); i < currentPage.Steps.Length; i += ResourceLookup.GetFlag( 24088 ) )
                {
                    if( currentPage.Steps[ i ].Primary.Result == Callback.None ||
                        currentPage.Steps[ i ].Secondary.Result == Callback.None )
                    {
                        currentPage.Result = ( Callback )ResourceLookup.GetFlag( 24072 );
                    }
                    if( ( int )currentPage.Steps[ i ].Primary.Result == ResourceLookup.GetFlag( 24076 ) ||
                        ( int )currentPage.Steps[ i ].Secondary.Result == ResourceLookup.GetFlag( 24080 ) )
                    {
                        currentPage.Result = ( Callback )ResourceLookup.GetFlag( 24084 );
                    }
                }
            }
        }

        private void OnNameChanged( object sender, string name )
        {
            // The name itself is not used; OnItemChanged ignores both arguments it is given and
            // reads CurrentIndex itself.
            OnItemChanged( LockFactory.Run(), AppState.Events.CurrentIndex );
        }

        /// <summary>
        /// UpdateDisplay calls base.RefreshLayout, not this override, so this method does not
        /// re-enter itself.
        /// </summary>
        public override void RefreshLayout()
        {
            // The lock keeps OnStepChanged from swapping currentPage between the null check and
            // the two redraw calls, and UpdateMessage relies on that check because it reads
            // currentPage directly.
            lock( syncRoot )
            {
                if( currentPage != null )
                {
                    UpdateDisplay( ResourceLookup.GetFlag( 24096 ) != 0 );
                    UpdateMessage();
                }
            }
        }

        private void OkButton_Click( object sender, System.EventArgs e )
        {
            // Steps are indexed as CurrentStep minus a lookup offset, as in the other handlers and
            // in UpdateLimitRange, so CurrentStep must keep that index within Steps.
            ValueHolder<ChangeNotice> primary = currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24100 ) ].Primary;
            int result;
            // The primary result comes from whether the gauge value is within limits, not only
            // from which button was pressed; NgButton_Click also chooses by IsWithinLimits.
            if( !secondaryGauge.IsWithinLimits )
            {
                result = ResourceLookup.GetFlag( 24104 );
            }
            else
            {
                result = ResourceLookup.GetFlag( 24108 );
            }
            primary.Result = ( Callback )result;
            currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24112 ) ].Secondary.Result = ( Callback )ResourceLookup.GetFlag( 24116 );
            // ReloadPage comes after both results are written, so the reload sees them.
            currentPage.ReloadPage();

            // The same flag goes to both buttons, so OK and NG always end in the same state after
            // a press.
            bool enabled = ResourceLookup.GetFlag( 24120 ) != 0;
            SingletonHolder0912.Apply( ngButton, enabled );
            SingletonHolder0912.Apply( okButton, enabled );
        }

        private void NgButton_Click( object sender, System.EventArgs e )
        {
            currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24124 ) ].Primary.Result =
                ( Callback )( secondaryGauge.IsWithinLimits ? ResourceLookup.GetFlag( 24132 ) : ResourceLookup.GetFlag( 24128 ) );
            currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24136 ) ].Secondary.Result = ( Callback )ResourceLookup.GetFlag( 24140 );
            currentPage.ReloadPage();

            bool enabled = ResourceLookup.GetFlag( 24144 ) != 0;
            SingletonHolder0912.Apply( ngButton, enabled );
            SingletonHolder0912.Apply( okButton, enabled );
        }

        private void ReloadButton_Click( object sender, System.EventArgs e )
        {
            currentPage.ReloadPage();
        }
        #endregion Events

        #region Display
        /// <summary>
        /// Each path is passed to its control only when InstanceHolder1192.Run, given that
        /// control's current value and the new path, returns true. Callers pass one real path and
        /// one empty string, as in ShowGuide(string.Empty, HostInfo2.ImageGuidePath).
        /// </summary>
        private void ShowGuide( string videoPath, string imagePath )
        {
            if( InstanceHolder1192.Run( Holder047.Apply( guidePlayer ), videoPath ) )
            {
                InstanceHolder0352.Apply( guidePlayer, videoPath );
            }
            if( InstanceHolder1192.Run( SingletonHolder0072.Apply( guidePictureBox ), imagePath ) )
            {
                SingletonHolder0642.Apply( guidePictureBox, imagePath );
            }
            // This check reads the player after the update above, so it sees the video path just
            // applied; it picks between two endings that apply different calls to the picture box
            // and different flags to the player.
            if( InstanceHolder1192.Run( Holder047.Apply( guidePlayer ), string.Empty ) )
            {
                InstanceHolder0582.Apply( guidePictureBox );
                SingletonHolder0912.Apply( guidePlayer, ResourceLookup.GetFlag( 24148 ) != 0 );
                return;
            }
            InstanceHolder011.Apply( guidePictureBox );
            SingletonHolder0912.Apply( guidePlayer, ResourceLookup.GetFlag( 24152 ) != 0 );
        }

        /// <summary>
        /// Reads the current step's definition limits, converted to a unit kind, into the gauge's
        /// LimitRange; currentPage must be set and CurrentStep must give a valid index.
        /// </summary>
        private void UpdateLimitRange()
        {
            secondaryGauge.LimitRange = new ItemCache<double>(
                currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24156 ) ].Definition.Limits.Lower.ConvertTo( ( ChangeNotice.ChangeKind )ResourceLookup.GetFlag( 24160 ) ),
                currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24164 ) ].Definition.Limits.Upper.ConvertTo( ( ChangeNotice.ChangeKind )ResourceLookup.GetFlag( 24168 ) ) );
        }

        /// <summary>
        /// Redraws in a fixed order: base layout, measured value, limits when the step changed,
        /// elapsed time, gauge state, step-type branches, button flags, and finally lastStepNo. The
        /// step-type tests are separate ifs, not else-ifs, so a later branch can override buttons,
        /// guide or gauge state that an earlier one set.
        /// </summary>
        private void UpdateDisplay( bool StepComplete )
        {
            if( currentPage != null )
            {
                base.RefreshLayout();

                ChangeNotice measured = currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24172 ) ].Primary.Value;
                secondaryGauge.ValueText = measured.Format( ResourceLookup.GetFlag( 24176 ) );
                // lastStepNo holds the step from the previous draw, so limits are reloaded only
                // once per step change.
                if( currentPage.CurrentStep != lastStepNo )
                {
                    UpdateLimitRange();
                }

                Label2 elapsed = currentPage.Elapsed;
                timeField.ValueText = elapsed.ToDisplayText( ResourceLookup.GetFlag( 24180 ) );
                secondaryGauge.HighlightValue = ResourceLookup.GetFlag( 24184 ) != 0;
                secondaryGauge.HighlightLimits = ResourceLookup.GetFlag( 24188 ) != 0;

                // In manual mode, or while the step has no primary result, the gauge shows one
                // fixed state; otherwise the state follows IsWithinLimits.
                if( MainForm2.IsManualMode ||
                    currentPage.Steps[ currentPage.CurrentStep - ResourceLookup.GetFlag( 24192 ) ].Primary.Result == Callback.None )
                {
                    secondaryGauge.State = ( ImageSource.Judgement )ResourceLookup.GetFlag( 24196 );
                }
                else
                {
                    secondaryGauge.State = ( ImageSource.Judgement )( secondaryGauge.IsWithinLimits ? ResourceLookup.GetFlag( 24204 ) : ResourceLookup.GetFlag( 24200 ) );
                }

                bool enabled;
                if( InstanceHolder0712.Run( currentPage.StepType, StringTable.GetString( 17511 ) ) )
                {
                    timeField.DisplayMode = ( FieldBox.ButtonDisplayMode )ResourceLookup.GetFlag( 24208 );
                    enabled = ResourceLookup.GetFlag( 24212 ) != 0;
                    SingletonHolder0912.Apply( reloadButton, enabled );
                    SingletonHolder0912.Apply( ngButton, enabled );
                    SingletonHolder0912.Apply( okButton, enabled );
                    InstanceHolder0582.Apply( reloadButton );
                    ShowGuide( string.Empty, HostInfo2.ImageGuidePath );
                }

                if( InstanceHolder0712.Run( currentPage.StepType, StringTable.GetString( 17538 ) ) ||
                    InstanceHolder0712.Run( currentPage.StepType, StringTable.GetString( 17575 ) ) )
                {
                    ShowGuide( HostInfo2.StartVideoPath, string.Empty );
                }

                // While the page has no result and the step type matches, OK is enabled only if
                // the value is within limits, and the gauge state set above is replaced.
                if( currentPage.Result == Callback.None )
                {
                    if( InstanceHolder0712.Run( currentPage.StepType, StringTable.GetString( 17614 ) ) )
                    {
                        SingletonHolder0912.Apply( ngButton, ResourceLookup.GetFlag( 24216 ) != 0 );
                        SingletonHolder0912.Apply( okButton, secondaryGauge.IsWithinLimits );
                        ShowGuide( string.Empty, HostInfo2.ImageGuidePath );
                        secondaryGauge.State = ( ImageSource.Judgement )( secondaryGauge.IsWithinLimits ? ResourceLookup.GetFlag( 24224 ) : ResourceLookup.GetFlag( 24220 ) );
                    }
                }
                else
                {
                    // Once the page has a result, all three buttons get one flag whatever the step
                    // type; only the branch below sets reloadButton again.
                    enabled = ResourceLookup.GetFlag( 24228 ) != 0;
                    SingletonHolder0912.Apply( reloadButton, enabled );
                    SingletonHolder0912.Apply( ngButton, enabled );
                    SingletonHolder0912.Apply( okButton, enabled );
                }

                if( InstanceHolder0712.Run( currentPage.StepType, StringTable.GetString( 17655 ) ) )
                {
                    ShowGuide( HostInfo2.MeasureVideoPath, string.Empty );
                }

                if( InstanceHolder0712.Run( currentPage.StepType, StringTable.GetString( 17688 ) ) )
                {
                    ShowGuide( HostInfo2.FinishVideoPath, string.Empty );
                    timeField.DisplayMode = ( FieldBox.ButtonDisplayMode )ResourceLookup.GetFlag( 24232 );
                    SingletonHolder0912.Apply( reloadButton, ResourceLookup.GetFlag( 24236 ) != 0 );
                    InstanceHolder011.Apply( reloadButton );
                }

                // Selected and pressed states are reset on all three buttons at every redraw, so a
                // state left from a click does not carry over.
                bool selected = ResourceLookup.GetFlag( 24240 ) != 0;
                okButton.IsSelected = selected;
                ngButton.IsSelected = selected;
                reloadButton.IsSelected = selected;

                bool pressed = ResourceLookup.GetFlag( 24244 ) != 0;
                okButton.IsPressed = pressed;
                ngButton.IsPressed = pressed;
                reloadButton.IsPressed = pressed;

                // Set last, so every comparison above used the previous step number.
                lastStepNo = currentPage.CurrentStep;
            }
        }

        private void UpdateMessage()
        {
            // A nonzero ErrorCode means an error: the message combines the code, a format string
            // and the ErrorKind text, and the status picture gets Holder093.Run(). Otherwise the
            // label shows the step type and the picture is cleared.
            if( currentPage.ErrorCode != 0u )
            {
                uint code = currentPage.ErrorCode;
                InstanceHolder0832.Apply( messageLabel,
                    Holder1302.Run( SingletonHolder146.Run( ref code ),
                                    StringTable.GetString( 5981 ),
                                    Converter2.ToMessage( currentPage.ErrorKind ) ) );
                InstanceHolder109.Apply( statusPictureBox, Holder093.Run() );
                return;
            }
            InstanceHolder0832.Apply( messageLabel, currentPage.StepType );
            InstanceHolder109.Apply( statusPictureBox, null );
        }
        #endregion Display

        #region WINFORM (COMPONENTS AND BASE CLASSES)
        /// <summary>
        /// Handlers are removed before components are disposed, so no AppState event can reach a
        /// half-disposed control; Holder0172.Run runs last, for both disposing values.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Removal with a new delegate works because delegates compare equal when they have
                // the same target and method.
                AppState.Events.Reset -= new Context.ResetHandler( OnReset );
                AppState.Events.ItemChanged -= new Context.ItemChangedHandler( OnItemChanged );
                AppState.Events.StepChanged -= new Context.StepChangedHandler( OnStepChanged );
                AppState.Events.NameChanged -= new Context.NameChangedHandler( OnNameChanged );
            }
            if( disposing && Components != null )
            {
                ComponentDisposer.Apply( Components );
            }
            Holder0172.Run( this, disposing );
        }

        /// <summary>
        /// Creates the nine child controls and sets their designer properties: numbers from
        /// ResourceLookup, text from StringTable, and images and the player state from the resource
        /// manager. It wires the three button clicks, adds all nine controls to this control and
        /// resumes layout. The constructor then replaces some of these values, so designer defaults
        /// for gauge and time field images, units and decimals do not stay in effect.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = InstanceHolder124.Run( SingletonHolder0772.Run( typeof( PlayerControl ).TypeHandle ) );
            this.statusPictureBox = Holder0512.Run();
            this.messageLabel = Holder0712.Run();
            this.guidePlayer = SingletonHolder130.Run();
            this.secondaryGauge = new ImageSource();
            this.okButton = new NavigationButton();
            this.ngButton = new NavigationButton();
            this.guidePictureBox = Holder0512.Run();
            this.timeField = new FieldBox();
            this.reloadButton = new NavigationButton();
            InitBeginner.Apply( this.statusPictureBox );
            InitBeginner.Apply( this.guidePlayer );
            InitBeginner.Apply( this.guidePictureBox );
            InstanceHolder1202.Run( this );
            //
            // statusPictureBox
            //
            InstanceHolder003.Apply( this.statusPictureBox, WhiteColor.Run() );
            BackgroundLayout.Apply( this.statusPictureBox, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24256 ) );
            StaticHolder47.Apply( this.statusPictureBox, new System.Drawing.Point( ResourceLookup.GetFlag( 24260 ), ResourceLookup.GetFlag( 24264 ) ) );
            NameSetter.Apply( this.statusPictureBox, StringTable.GetString( 13429 ) );
            SingletonHolder086.Apply( this.statusPictureBox, new System.Drawing.Size( ResourceLookup.GetFlag( 24268 ), ResourceLookup.GetFlag( 24272 ) ) );
            InstanceHolder034.Apply( this.statusPictureBox, ResourceLookup.GetFlag( 24276 ) );
            InstanceHolder1412.Apply( this.statusPictureBox, ResourceLookup.GetFlag( 24280 ) != 0 );
            //
            // messageLabel
            //
            Holder119.Apply( this.messageLabel, FontFactory.Run( StringTable.GetString( 2197 ),
                                                                 ResourceLookup.GetSingle( 24284 ),
                                                                 ( System.Drawing.FontStyle )ResourceLookup.GetFlag( 24288 ),
                                                                 ( System.Drawing.GraphicsUnit )ResourceLookup.GetFlag( 24292 ),
                                                                 ( byte )ResourceLookup.GetFlag( 24296 ) ) );
            InstanceHolder1002.Apply( this.messageLabel, SingletonHolder1172.Run() );
            StaticHolder47.Apply( this.messageLabel, new System.Drawing.Point( ResourceLookup.GetFlag( 24300 ), ResourceLookup.GetFlag( 24304 ) ) );
            NameSetter.Apply( this.messageLabel, StringTable.GetString( 13408 ) );
            SingletonHolder086.Apply( this.messageLabel, new System.Drawing.Size( ResourceLookup.GetFlag( 24308 ), ResourceLookup.GetFlag( 24312 ) ) );
            SingletonHolder0782.Apply( this.messageLabel, ResourceLookup.GetFlag( 24316 ) );
            InstanceHolder015.Apply( this.messageLabel, ( System.Drawing.ContentAlignment )ResourceLookup.GetFlag( 24320 ) );
            //
            // guidePlayer
            //
            InstanceHolder0652.Apply( this.guidePlayer, ResourceLookup.GetFlag( 24324 ) != 0 );
            StaticHolder47.Apply( this.guidePlayer, new System.Drawing.Point( ResourceLookup.GetFlag( 24328 ), ResourceLookup.GetFlag( 24332 ) ) );
            NameSetter.Apply( this.guidePlayer, StringTable.GetString( 17342 ) );
            Holder131.Apply( this.guidePlayer, ( System.Windows.Forms.AxHost.State )StaticHolder33.Apply( resources, StringTable.GetString( 17365 ) ) );
            SingletonHolder086.Apply( this.guidePlayer, new System.Drawing.Size( ResourceLookup.GetFlag( 24336 ), ResourceLookup.GetFlag( 24340 ) ) );
            SingletonHolder0782.Apply( this.guidePlayer, ResourceLookup.GetFlag( 24344 ) );
            //
            // secondaryGauge
            //
            this.secondaryGauge.AutoFit = ResourceLookup.GetFlag( 24348 ) != 0;
            InstanceHolder003.Apply( this.secondaryGauge, InstanceHolder115.Run() );
            BackgroundLayout.Apply( this.secondaryGauge, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24352 ) );
            this.secondaryGauge.ShowUnit = ResourceLookup.GetFlag( 24356 ) != 0;
            this.secondaryGauge.DecimalPlaces = ResourceLookup.GetFlag( 24360 );
            this.secondaryGauge.FrameColor = InstanceHolder038.Run();
            this.secondaryGauge.LabelColor = SingletonHolder0852.Run();
            this.secondaryGauge.TextColor = SingletonHolder1172.Run();
            this.secondaryGauge.MarkerColor = SingletonHolder122.Run();
            StaticHolder47.Apply( this.secondaryGauge, new System.Drawing.Point( ResourceLookup.GetFlag( 24364 ), ResourceLookup.GetFlag( 24368 ) ) );
            NameSetter.Apply( this.secondaryGauge, StringTable.GetString( 6068 ) );
            this.secondaryGauge.BaseValue = ResourceLookup.GetDouble( 24372 );
            this.secondaryGauge.NeedleColor = SingletonHolder122.Run();
            this.secondaryGauge.DisplayMode = ( ImageSource.GaugeMode )ResourceLookup.GetFlag( 24380 );
            this.secondaryGauge.State = ( ImageSource.Judgement )ResourceLookup.GetFlag( 24384 );
            this.secondaryGauge.HighlightValue = ResourceLookup.GetFlag( 24388 ) != 0;
            this.secondaryGauge.HighlightLimits = ResourceLookup.GetFlag( 24392 ) != 0;
            this.secondaryGauge.ShowBorder = ResourceLookup.GetFlag( 24396 ) != 0;
            SingletonHolder086.Apply( this.secondaryGauge, new System.Drawing.Size( ResourceLookup.GetFlag( 24400 ), ResourceLookup.GetFlag( 24404 ) ) );
            SingletonHolder0782.Apply( this.secondaryGauge, ResourceLookup.GetFlag( 24408 ) );
            this.secondaryGauge.TickCount = ResourceLookup.GetFlag( 24412 );
            this.secondaryGauge.Caption = StringTable.GetString( 1240 );
            this.secondaryGauge.TickInterval = ResourceLookup.GetDouble( 24416 );
            System.Drawing.Image[] gaugeImages = new System.Drawing.Image[ ResourceLookup.GetFlag( 24424 ) ];
            gaugeImages[ ResourceLookup.GetFlag( 24428 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 13878 ) );
            gaugeImages[ ResourceLookup.GetFlag( 24432 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 13919 ) );
            gaugeImages[ ResourceLookup.GetFlag( 24436 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 13962 ) );
            gaugeImages[ ResourceLookup.GetFlag( 24440 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 14005 ) );
            this.secondaryGauge.Images = gaugeImages;
            this.secondaryGauge.UnitText = StringTable.GetString( 13816 );
            this.secondaryGauge.UnitColor = SingletonHolder1172.Run();
            this.secondaryGauge.ReadOnly = ResourceLookup.GetFlag( 24444 ) != 0;
            this.secondaryGauge.Value = ResourceLookup.GetDouble( 24448 );
            this.secondaryGauge.ValueText = StringTable.GetString( 13837 );
            //
            // okButton
            //
            BackgroundLayout.Apply( this.okButton, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24456 ) );
            this.okButton.IsPressed = ResourceLookup.GetFlag( 24460 ) != 0;
            this.okButton.ButtonImageLayout = ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24464 );
            this.okButton.ButtonImages = null;
            StaticHolder47.Apply( this.okButton, new System.Drawing.Point( ResourceLookup.GetFlag( 24468 ), ResourceLookup.GetFlag( 24472 ) ) );
            NameSetter.Apply( this.okButton, StringTable.GetString( 17729 ) );
            this.okButton.IsSelected = ResourceLookup.GetFlag( 24476 ) != 0;
            SingletonHolder086.Apply( this.okButton, new System.Drawing.Size( ResourceLookup.GetFlag( 24480 ), ResourceLookup.GetFlag( 24484 ) ) );
            SingletonHolder0782.Apply( this.okButton, ResourceLookup.GetFlag( 24488 ) );
            InstanceHolder1372.Apply( this.okButton, new System.EventHandler( this.OkButton_Click ) );
            //
            // ngButton
            //
            BackgroundLayout.Apply( this.ngButton, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24492 ) );
            this.ngButton.IsPressed = ResourceLookup.GetFlag( 24496 ) != 0;
            this.ngButton.ButtonImageLayout = ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24500 );
            this.ngButton.ButtonImages = null;
            StaticHolder47.Apply( this.ngButton, new System.Drawing.Point( ResourceLookup.GetFlag( 24504 ), ResourceLookup.GetFlag( 24508 ) ) );
            NameSetter.Apply( this.ngButton, StringTable.GetString( 17738 ) );
            this.ngButton.IsSelected = ResourceLookup.GetFlag( 24512 ) != 0;
            SingletonHolder086.Apply( this.ngButton, new System.Drawing.Size( ResourceLookup.GetFlag( 24516 ), ResourceLookup.GetFlag( 24520 ) ) );
            SingletonHolder0782.Apply( this.ngButton, ResourceLookup.GetFlag( 24524 ) );
            InstanceHolder1372.Apply( this.ngButton, new System.EventHandler( this.NgButton_Click ) );
            //
            // guidePictureBox
            //
            Holder108.Apply( this.guidePictureBox, ( System.Windows.Forms.AnchorStyles )ResourceLookup.GetFlag( 24528 ) );
            BackgroundLayout.Apply( this.guidePictureBox, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24532 ) );
            StaticHolder47.Apply( this.guidePictureBox, new System.Drawing.Point( ResourceLookup.GetFlag( 24536 ), ResourceLookup.GetFlag( 24540 ) ) );
            NameSetter.Apply( this.guidePictureBox, StringTable.GetString( 16002 ) );
            SingletonHolder086.Apply( this.guidePictureBox, new System.Drawing.Size( ResourceLookup.GetFlag( 24544 ), ResourceLookup.GetFlag( 24548 ) ) );
            InstanceHolder034.Apply( this.guidePictureBox, ResourceLookup.GetFlag( 24552 ) );
            InstanceHolder1412.Apply( this.guidePictureBox, ResourceLookup.GetFlag( 24556 ) != 0 );
            //
            // timeField
            //
            this.timeField.AutoFit = ResourceLookup.GetFlag( 24560 ) != 0;
            InstanceHolder003.Apply( this.timeField, InstanceHolder115.Run() );
            BackgroundLayout.Apply( this.timeField, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24564 ) );
            this.timeField.DecimalPlaces = ResourceLookup.GetFlag( 24568 );
            this.timeField.FrameColor = InstanceHolder038.Run();
            StaticHolder47.Apply( this.timeField, new System.Drawing.Point( ResourceLookup.GetFlag( 24572 ), ResourceLookup.GetFlag( 24576 ) ) );
            NameSetter.Apply( this.timeField, StringTable.GetString( 13623 ) );
            this.timeField.BaseValue = ResourceLookup.GetDouble( 24580 );
            this.timeField.DisplayMode = ( FieldBox.ButtonDisplayMode )ResourceLookup.GetFlag( 24588 );
            this.timeField.ShowBorder = ResourceLookup.GetFlag( 24592 ) != 0;
            SingletonHolder086.Apply( this.timeField, new System.Drawing.Size( ResourceLookup.GetFlag( 24596 ), ResourceLookup.GetFlag( 24600 ) ) );
            SingletonHolder0782.Apply( this.timeField, ResourceLookup.GetFlag( 24604 ) );
            System.Drawing.Image[] fieldImages = new System.Drawing.Image[ ResourceLookup.GetFlag( 24608 ) ];
            fieldImages[ ResourceLookup.GetFlag( 24612 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 13646 ) );
            fieldImages[ ResourceLookup.GetFlag( 24616 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 13687 ) );
            fieldImages[ ResourceLookup.GetFlag( 24620 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 13730 ) );
            fieldImages[ ResourceLookup.GetFlag( 24624 ) ] = ( System.Drawing.Image )StaticHolder33.Apply( resources, StringTable.GetString( 13773 ) );
            this.timeField.Images = fieldImages;
            this.timeField.UnitText = StringTable.GetString( 1699 );
            this.timeField.UnitColor = SingletonHolder1172.Run();
            this.timeField.ReadOnly = ResourceLookup.GetFlag( 24628 ) != 0;
            this.timeField.Value = ResourceLookup.GetDouble( 24632 ).ToString();
            this.timeField.ValueText = StringTable.GetString( 17747 );
            //
            // reloadButton
            //
            BackgroundLayout.Apply( this.reloadButton, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24640 ) );
            this.reloadButton.IsPressed = ResourceLookup.GetFlag( 24644 ) != 0;
            this.reloadButton.ButtonImageLayout = ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24648 );
            this.reloadButton.ButtonImages = null;
            StaticHolder47.Apply( this.reloadButton, new System.Drawing.Point( ResourceLookup.GetFlag( 24652 ), ResourceLookup.GetFlag( 24656 ) ) );
            NameSetter.Apply( this.reloadButton, StringTable.GetString( 17406 ) );
            this.reloadButton.IsSelected = ResourceLookup.GetFlag( 24660 ) != 0;
            SingletonHolder086.Apply( this.reloadButton, new System.Drawing.Size( ResourceLookup.GetFlag( 24664 ), ResourceLookup.GetFlag( 24668 ) ) );
            SingletonHolder0782.Apply( this.reloadButton, ResourceLookup.GetFlag( 24672 ) );
            InstanceHolder1372.Apply( this.reloadButton, new System.EventHandler( this.ReloadButton_Click ) );
            //
            // PlayerControl
            //
            AutoScaleModeSetter.Run( this, ( System.Windows.Forms.AutoScaleMode )ResourceLookup.GetFlag( 24676 ) );
            InstanceHolder003.Apply( this, TransparentColor.Run() );
            BackgroundImageSetter.Apply( this, SingletonHolder058.Run() );
            BackgroundLayout.Apply( this, ( System.Windows.Forms.ImageLayout )ResourceLookup.GetFlag( 24680 ) );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.timeField );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.guidePictureBox );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.okButton );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.secondaryGauge );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.guidePlayer );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.messageLabel );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.statusPictureBox );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.reloadButton );
            InstanceHolder0412.Apply( InstanceHolder094.Run( this ), this.ngButton );
            InstanceHolder073.Apply( this, ResourceLookup.GetFlag( 24684 ) != 0 );
            NameSetter.Run( this, StringTable.GetString( 17776 ) );
            SingletonHolder086.Run( this, new System.Drawing.Size( ResourceLookup.GetFlag( 24688 ), ResourceLookup.GetFlag( 24692 ) ) );
            SingletonHolder1202.Apply( this.statusPictureBox );
            SingletonHolder1202.Apply( this.guidePlayer );
            SingletonHolder1202.Apply( this.guidePictureBox );
            LayoutResumer.Run( this, ResourceLookup.GetFlag( 24696 ) != 0 );
        }
        #endregion WINFORM (COMPONENTS AND BASE CLASSES)
    }
}
