/*
 * Shows one sheet of steps as a list beside two plots, the source plot and the surface plot, which
 * display the current step's primary and secondary results. The constructor hooks the form to the
 * AppState.Bridge events, and Dispose unhooks them. OnSheetChanged swaps the sheet under syncRoot,
 * then rebuilds the list and pushes the step's stored ranges and anchors into the plots.
 * RefreshLayout holds the same lock while it syncs currentIndex from the sheet and redraws the
 * list, plots, error display and mode. Range and offset edits on the plots flow back into
 * sheet.Steps[currentIndex] and set AppState.Modified.
 */
namespace App {
public sealed partial class PlotForm : BaseForm2
{
/// <summary>
/// Replaced under syncRoot in OnSheetChanged and read under it in RefreshLayout. The other handlers
/// read it without the lock.
/// </summary>
private Sheet sheet;
/// <summary>
/// Guards replacement of the sheet and each RefreshLayout pass. It is created first in the
/// constructor, before any handler can run.
/// </summary>
private object syncRoot;
/// <summary>
/// Index of the step the plots and the range handlers work on, taken from sheet.StepIndex or from
/// the list selection.
/// </summary>
private int currentIndex;
/// <summary>
/// Index that RefreshLayout last applied. UpdateList compares it with currentIndex to decide
/// whether rows must be restyled.
/// </summary>
private int selectedIndex;
/// <summary>
/// Verdicts of the current step as of the last row restyle. A change in either one makes UpdateList
/// restyle the rows even when the step has not moved.
/// </summary>
private Callback lastPrimaryVerdict;
private Callback lastSecondaryVerdict;
private delegate void RefreshCallback();
private delegate void StepCompleteCallback(bool StepComplete);
private delegate void LoadCallback();
private global::System.ComponentModel.IContainer Components;
private ImageSurface surfacePlot;
private ImageSource sourcePlot;
private ColumnView stepList;
private CheckPanel modeCheck;
private global::System.Windows.Forms.PictureBox errorPicture;
private global::System.Windows.Forms.Label errorLabel;
/// <summary>
/// InitializeComponent runs before the settings below, so any property set both there and here
/// keeps the value set here.
/// </summary>
public PlotForm()
{
    syncRoot = new object();
    selectedIndex = ResourceLookup.GetFlag(16556);
    InitializeComponent();
    SingletonHolder0912.Invoke(this, ResourceLookup.GetFlag(16560) != 0);
    // Registers PlotForm_Load as a handler through Holder021, so the clamp on currentIndex runs
    // when that handler is raised.
    Holder021.Invoke(this, new global::System.EventHandler(PlotForm_Load));
        surfacePlot.Images = ShadeSet.Images;
        sourcePlot.Images = MarkerSet.Images;
        stepList.HeaderFont = new global::System.Drawing.Font(StringTable.GetString(2197), ResourceLookup.GetSingle(16564));
        stepList.GridVisible = ResourceLookup.GetFlag(16568) != 0;
        sourcePlot.ShowCursor = ResourceLookup.GetFlag(16572) != 0;
        surfacePlot.ShowCursor = ResourceLookup.GetFlag(16576) != 0;
        surfacePlot.UnitText = ChangeNotice.GetUnitText(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(16580))));
        surfacePlot.DecimalPlaces = ResourceLookup.GetFlag(16584);
        sourcePlot.AxisTitle = ChangeNotice.GetUnitText(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(16588))));
        sourcePlot.DecimalPlaces = ResourceLookup.GetFlag(16592);
        sourcePlot.ShowScale = ResourceLookup.GetFlag(16596) != 0;
        surfacePlot.Increment = ResourceLookup.GetDouble(16600);
        SingletonHolder126.Apply(errorPicture, ((global::System.Windows.Forms.PictureBoxSizeMode)(ResourceLookup.GetFlag(16608))));
        // Each plot's Limits pair is built from the low and high ends of MeasurementLimits.Range,
        // converted through ValueIn for the kind read from the lookup and passed through
        // Holder051.
        surfacePlot.Limits = new ItemCache<double>(Holder051.Invoke(MeasurementLimits.Range.Low.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(16612))))), Holder051.Invoke(MeasurementLimits.Range.High.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(16616))))));
        sourcePlot.Limits = new ItemCache<double>(Holder051.Invoke(MeasurementLimits.Range.Low.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(16620))))), Holder051.Invoke(MeasurementLimits.Range.High.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(16624))))));
        surfacePlot.DefaultRange = new ItemCache<double>(ResourceLookup.GetDouble(16628), ResourceLookup.GetDouble(16636));
        sourcePlot.DefaultRange = new ItemCache<double>(ResourceLookup.GetDouble(16644), ResourceLookup.GetDouble(16652));
        
        // These four subscriptions match the four removals in Dispose. Delegates with the same
        // target and method compare equal, so the removals detach these handlers.
        AppState.Bridge.Reset
            += new Context.ResetHandler(OnReset);
        AppState.Bridge.StepChanged
            += new Context.StepChangedHandler(OnStepChanged);
        AppState.Bridge.MessageReceived
            += new Context.MessageHandler(OnMessage);
        AppState.Bridge.SheetChanged
            += new Context.SheetHandler(OnSheetChanged);

        InstanceHolder1232.Apply(modeCheck, ((global::System.Windows.Forms.BorderStyle)(ResourceLookup.GetFlag(16660))));
        // From here on, plot edits write into sheet.Steps[currentIndex] through the four handlers
        // below.
        surfacePlot.RangeChanged += new global::System.EventHandler(SurfaceRangeChanged);
        sourcePlot.RangeChanged += new global::System.EventHandler(SourceRangeChanged);
        surfacePlot.OffsetChanged += new global::System.EventHandler(SurfaceOffsetChanged);
        sourcePlot.OffsetChanged += new global::System.EventHandler(SourceOffsetChanged);
}
private void PlotForm_Load(object sender, global::System.EventArgs e)
{
    if ((sheet != null))
        {
            // Takes the sheet's own step index. If that index is at or past StepCount (for example
            // StepIndex 5 with StepCount 5), it is replaced by a fixed lookup value.
            currentIndex = sheet.StepIndex;
            if (((currentIndex >= sheet.StepCount))) 
            {
                currentIndex = ResourceLookup.GetFlag(15744);
            }
        }
}
private void OnSheetChanged(object sender, int sheetNumber)
{
    object lockObject = syncRoot; 
    bool lockTaken = ResourceLookup.GetFlag(15748) != 0;
    try
    {
        // The sheet reference is swapped while the lock is held. Only lockTaken decides the
        // release in finally, so a failed acquire never releases the lock.
        Holder092.Invoke(lockObject, ref lockTaken);
        sheet = AppState.Items.GetItem(sheetNumber) as Sheet;
    }
    finally
    {
        if ((lockTaken)) 
        {
            InstanceHolder0552.Invoke(lockObject);
        }
    }
    // The lock is already released here. LoadSteps takes it again through RefreshLayout.
    if ((sheet != null))
    {
        // When the check on sourcePlot holds, both callbacks go through InstanceHolder1292 with
        // this form. Otherwise they run directly. Either way LoadSteps comes first: it rebuilds
        // the list and calls RefreshLayout, which sets currentIndex from the sheet before
        // ApplyRanges reads sheet.Steps[currentIndex].
        if ((Holder0952.Apply(sourcePlot)))
        {   
            LoadCallback loadCallback = new LoadCallback(LoadSteps);
            InstanceHolder1292.Invoke(this, loadCallback);
            RefreshCallback refreshCallback = new RefreshCallback(ApplyRanges);
            InstanceHolder1292.Invoke(this, refreshCallback);
        }
        else
        {   
            LoadSteps();
            ApplyRanges();
        }   
        
        currentIndex = sheet.StepIndex;
        // selectedIndex gets a fixed lookup value, so the next UpdateList compares the step index
        // against that value rather than against the previous sheet's selection.
        selectedIndex = ResourceLookup.GetFlag(15752);
    }
}
private void OnReset(object sender)
{
    if ((sheet != null))
        {
            // Overwrites the sheet's three status values with fixed lookup values.
            sheet.PrimaryStatus = ((Callback)(ResourceLookup.GetFlag(15756)));
            sheet.SecondaryStatus = ((Callback)(ResourceLookup.GetFlag(15760)));
            sheet.TertiaryStatus = ((Callback)(ResourceLookup.GetFlag(15764)));
            // Per-step verdicts are reset only while modeCheck is unchecked. When it is checked,
            // each step keeps its primary and secondary verdicts.
            if ((!modeCheck.Checked)) 
            {
                for (int stepIndex = ResourceLookup.GetFlag(15768); (stepIndex 
                            < sheet.StepCount); stepIndex 
                            += ResourceLookup.GetFlag(15780))
                {
                    sheet.Results[stepIndex].Primary
                        .Verdict = ((Callback)(ResourceLookup.GetFlag(15772)));
                        
                    sheet.Results[stepIndex].Secondary
                        .Verdict = ((Callback)(ResourceLookup.GetFlag(15776)));    
                }
            } 
    }
}
private void OnStepChanged(object sender, int stepNumber)
{
    if ((sheet != null))
        {   
            if ((Holder0952.Apply(sourcePlot)))
            {
                // The one-element argument array carries the single bool that StepCompleteCallback
                // takes.
                StepCompleteCallback stepCompleteCallback = new StepCompleteCallback(RefreshPlots);
                object[] arguments = new object[ResourceLookup.GetFlag(15784)];
                arguments[ResourceLookup.GetFlag(15788)] = (ResourceLookup.GetFlag(15792) != 0);
                Holder109.Invoke(this, stepCompleteCallback, arguments);
            }
                else
                {   
                    RefreshPlots(ResourceLookup.GetFlag(15796) != 0);
                }   
    }
}
private void OnMessage(object sender, string message)
{
// Forwards to OnStepChanged with the bridge's current StepNumber, so a message takes the same
// plot-refresh path as a step change.
OnStepChanged(LockFactory.Invoke(), (AppState.Bridge.StepNumber));
}
private void SourceRangeChanged(object sender, global::System.EventArgs e)
{
    // Both ends come from the plot's SelectedRange. They are stored low first as an ItemCache in
    // the current step's SourceView.
    ChangeNotice high = new ChangeNotice(sourcePlot.SelectedRange.High, ((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15800))));
    ChangeNotice low = new ChangeNotice(sourcePlot.SelectedRange.Low, ((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15804))));
    sheet.Steps[currentIndex].SourceView.Range = new ItemCache<ChangeNotice>(low, high);
    AppState.Modified = ResourceLookup.GetFlag(15808) != 0;
}
private void SourceOffsetChanged(object sender, global::System.EventArgs e)
{
    // The offset text is converted once for the stored anchor and again for the comparison below.
    sheet.Steps[currentIndex].SourceView.Anchor = new Anchor(SingletonHolder055.Invoke(sourcePlot.OffsetText), (global::App.Anchor.AnnotationKind)(ResourceLookup.GetFlag(15812)));
    if ((SingletonHolder055.Invoke(sourcePlot.OffsetText) == ResourceLookup.GetDouble(15816))) 
    {
        // When the offset equals the fixed lookup value, the display range goes back to a fixed
        // pair.
        sourcePlot.DisplayRange = new ItemCache<double>(ResourceLookup.GetDouble(15824), ResourceLookup.GetDouble(15832));
    } 
    else
    {
        double offset = sheet.Steps[currentIndex].SourceView.Anchor.ValueIn(((global::App.Anchor.AnnotationKind)(ResourceLookup.GetFlag(15840))));
        // Otherwise the low bound shifts by +Scale×offset and the high bound by −Scale×offset. For
        // example, Scale 2 with offset 1 raises the low bound by 2 and lowers the high bound by 2.
        sourcePlot.DisplayRange = new ItemCache<double>((sourcePlot.Scale 
                        * (ResourceLookup.GetDouble(15844) + offset)), (sourcePlot.Scale 
                        * (ResourceLookup.GetDouble(15852) - offset)));
    }  
    // Stores the plot's SelectedRange into the step as well, so one offset edit updates both the
    // anchor and the range.
    SourceRangeChanged(sender, e);
    AppState.Modified = ResourceLookup.GetFlag(15860) != 0;
}
private void SurfaceRangeChanged(object sender, global::System.EventArgs e)
{
    ChangeNotice high = new ChangeNotice(surfacePlot.SelectedRange.High, ((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15864))));
    ChangeNotice low = new ChangeNotice(surfacePlot.SelectedRange.Low, ((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15868))));
    // Same as SourceRangeChanged, but writes into the step's SurfaceView.
    sheet.Steps[currentIndex].SurfaceView.Range = new ItemCache<ChangeNotice>(low, high);
    AppState.Modified = ResourceLookup.GetFlag(15872) != 0;
}
private void SurfaceOffsetChanged(object sender, global::System.EventArgs e)
{
    sheet.Steps[currentIndex].SurfaceView.Anchor = new Anchor(SingletonHolder055.Invoke(surfacePlot.OffsetText), (global::App.Anchor.AnnotationKind)(ResourceLookup.GetFlag(15876)));
    if ((SingletonHolder055.Invoke(surfacePlot.OffsetText) == ResourceLookup.GetDouble(15880)))
    {
        surfacePlot.DisplayRange = new ItemCache<double>(ResourceLookup.GetDouble(15888), ResourceLookup.GetDouble(15896));  
    } 
    else
    {
        double offset = sheet.Steps[currentIndex].SurfaceView.Anchor.ValueIn(((global::App.Anchor.AnnotationKind)(ResourceLookup.GetFlag(15904))));
        // Same shift as the source plot, using the surface plot's Scale and its own lookup bounds.
        surfacePlot.DisplayRange = new ItemCache<double>((surfacePlot.Scale 
                        * (ResourceLookup.GetDouble(15908) + offset)), (surfacePlot.Scale 
                        * (ResourceLookup.GetDouble(15916) - offset)));
    }
    // Also stores the surface plot's SelectedRange, then marks the state modified.
    SurfaceRangeChanged(sender, e); 
    AppState.Modified = ResourceLookup.GetFlag(15924) != 0;
}
public override void RefreshLayout()
{
    object lockObject = syncRoot; 
    bool lockTaken = ResourceLookup.GetFlag(15928) != 0;
    try
    {
        Holder092.Invoke(lockObject, ref lockTaken);
            if ((sheet != null))
            {
                // currentIndex must be refreshed before UpdateList, which compares it with
                // selectedIndex.
                currentIndex = sheet.StepIndex;   
                UpdateList(); 
                RefreshPlots(ResourceLookup.GetFlag(15932) != 0);
                ShowError();
                ApplyMode(sheet);
                // Recorded last, so the next pass restyles rows only if the sheet's step index has
                // moved or a verdict has changed.
                selectedIndex = currentIndex;
            }
    }
    finally
    {
        if ((lockTaken)) 
        {
            InstanceHolder0552.Invoke(lockObject);
        }
    }
}
private void LoadSteps()  
{
    stepList.Clear();
    for (int stepIndex = ResourceLookup.GetFlag(15936); (stepIndex < sheet.StepCount); stepIndex 
                        += ResourceLookup.GetFlag(15944))
    {
        // Adds one list row per step, in step order, so row i matches sheet.Steps[i].
        stepList.AddItem(sheet.Steps[stepIndex].Label.GetText(ResourceLookup.GetFlag(15940)));
    }
    // Clears any earlier error text and picture. RefreshLayout then shows the new sheet's error,
    // if any, through ShowError.
    InstanceHolder0832.Apply(errorLabel, string.Empty);
    InstanceHolder109.Apply(errorPicture, null);
    RefreshLayout();
}
private void ApplyRanges()     
{
    // Copies the current step's stored source range into the plot's display range. Both ends are
    // converted through ValueIn.
    sourcePlot.DisplayRange = new ItemCache<double>(sheet.Steps[currentIndex].SourceView.Range.Low.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15948)))),sheet.Steps[currentIndex].SourceView.Range.High.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15952))))
            );
        ImageSource source = sourcePlot;
        ImageSurface surface;
        double offset = sheet.Steps[currentIndex].SourceView.Anchor.ValueIn(((global::App.Anchor.AnnotationKind)(ResourceLookup.GetFlag(15956))));
        // The anchor value is turned into text through Holder1392 and placed in the plot's offset
        // box.
        source.OffsetText = Holder1392.Invoke(ref offset);
        surfacePlot.DisplayRange = new ItemCache<double>(sheet.Steps[currentIndex].SurfaceView.Range.Low.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15960)))),sheet.Steps[currentIndex].SurfaceView.Range.High.ValueIn(((global::App.ChangeNotice.ChangeKind)(ResourceLookup.GetFlag(15964))))
            );
        surface = surfacePlot;
        offset = sheet.Steps[currentIndex].SurfaceView.Anchor.ValueIn(((global::App.Anchor.AnnotationKind)(ResourceLookup.GetFlag(15968))));
        surface.OffsetText = Holder1392.Invoke(ref offset);
        // Ends by redrawing both results, with the step-complete flag taken from a lookup.
        RefreshPlots(ResourceLookup.GetFlag(15972) != 0);
}
/// <summary>
/// Shows the current step's two results on the plots; they blink until the step is complete.
/// </summary>
private void RefreshPlots(bool StepComplete)
{
    // Each plot shows the current step's result at the same index in sheet.Results.
    sourcePlot.Value = sheet.Results[currentIndex].Primary.Value.Value;
    surfacePlot.Value = sheet.Results[currentIndex].Secondary.Value.Value;
    sourcePlot.Blink = !StepComplete;
    surfacePlot.Blink = !StepComplete;
}
private void ShowError()
{
    if ((sheet.ErrorCode != 0u))
        {
            // The code is copied into a local because the call below takes it by ref, and a
            // property cannot be passed by ref.
            uint errorCode = sheet.ErrorCode;
            // The label text is composed from the converted code, a table string and the sheet's
            // ErrorDetail.
            InstanceHolder0832.Apply(errorLabel, Holder1302.Invoke(SingletonHolder146.Invoke(ref errorCode), StringTable.GetString(5981), Converter2.ToText(sheet.ErrorDetail)));
            InstanceHolder109.Apply(errorPicture, Holder093.Invoke());
        }
            else
            {
                // A zero ErrorCode clears both the label and the picture.
                InstanceHolder0832.Apply(errorLabel, string.Empty);   
                InstanceHolder109.Apply(errorPicture, null);
            }
}
private void ApplyMode(Sheet target)
{
    // In fixed mode the checkbox selection and sheet.AutoAdjust are forced to lookup values.
    // Otherwise AutoAdjust follows the checkbox.
    if ((ProgramSettings.FixedMode))
        {
            modeCheck.Selected = ResourceLookup.GetFlag(16100) != 0;
            sheet.AutoAdjust = ResourceLookup.GetFlag(16104) != 0;
        }
            else
            {
                sheet.AutoAdjust = modeCheck.Checked;
            }
}
private void UpdateList()    
{
    for (int stepIndex = ResourceLookup.GetFlag(16108); (stepIndex 
                < sheet.StepCount); stepIndex 
                += ResourceLookup.GetFlag(16116))
    {
        // Label text is refreshed on every pass, whether or not the rows are restyled below.
        stepList.SetItemText(stepIndex, sheet.Steps[stepIndex].Label.GetText(ResourceLookup.GetFlag(16112)));
    }
    // Restyling runs only when the current step has moved or either verdict of the current step
    // differs from the last ones recorded.
    if (((currentIndex != selectedIndex) 
                || ((lastSecondaryVerdict != sheet.Results[currentIndex].Secondary
                    .Verdict) || (lastPrimaryVerdict != sheet.Results[currentIndex].Primary
                    .Verdict))))
    {   
        ApplyRanges();
        Holder130.Apply(stepList, ResourceLookup.GetFlag(16120) != 0);
        for (int stepIndex = ResourceLookup.GetFlag(16124); (stepIndex 
                    < sheet.StepCount); stepIndex 
                    += ResourceLookup.GetFlag(16156))
        {
            // The current step's row gets its own row mode and becomes the list selection. Every
            // other row gets the second mode.
            if ((stepIndex == currentIndex))
                {  
                    stepList.SetRowMode(stepIndex, ((global::App.ColumnView.RowMode)(ResourceLookup.GetFlag(16128))));
                    stepList.SelectedIndex = stepIndex;
                } 
                    else
                    {
                        stepList.SetRowMode(stepIndex, ((global::App.ColumnView.RowMode)(ResourceLookup.GetFlag(16132))));
                    }   
                            
            // A step with no primary verdict gets one status. A step whose primary or secondary
            // verdict matches a lookup value gets a second status. Any other step gets a third.
            if ((sheet.Results[stepIndex].Primary.Verdict 
                        == Callback.None)) 
            {
                stepList.SetRowStatus(stepIndex, ((Callback)(ResourceLookup.GetFlag(16136))));
            }
                else
                {   
                    if (((((int)(sheet.Results[stepIndex].Primary.Verdict) 
                            == ResourceLookup.GetFlag(16140)) || ((int)(sheet.Results[stepIndex].Secondary
                                .Verdict) == ResourceLookup.GetFlag(16144)))))
                    {
                        stepList.SetRowStatus(stepIndex, ((Callback)(ResourceLookup.GetFlag(16148))));
                    } 
                    else
                    {
                        stepList.SetRowStatus(stepIndex, ((Callback)(ResourceLookup.GetFlag(16152))));
                    }   
                }       
            
        }    
        // Records the verdicts just shown, so the next pass skips restyling unless they change.
        lastSecondaryVerdict = sheet.Results[currentIndex].Secondary
                    .Verdict;
        lastPrimaryVerdict = sheet.Results[currentIndex].Primary
                    .Verdict;
    }
    
    // While running, stepList gets a fixed lookup flag. Otherwise the flag depends on whether
    // IsPaused matches a lookup value.
    Holder130.Apply(stepList, (AppState.Bridge.IsRunning ? ResourceLookup.GetFlag(16164) != 0 : ((AppState.Bridge.IsPaused ? 1 : 0) 
                    == ResourceLookup.GetFlag(16160))));
    // modeCheck gets a fixed flag while running or paused. Otherwise it depends on FixedMode.
    Holder130.Apply(modeCheck, ((AppState.Bridge.IsRunning 
                        || AppState.Bridge.IsPaused) ? ResourceLookup.GetFlag(16172) != 0 : ((ProgramSettings.FixedMode ? 1 : 0) 
                        == ResourceLookup.GetFlag(16168))));
}
private void StepList_SelectedIndexChanged(object sender, global::System.EventArgs e)
{
    // Only an idle bridge lets the selection move currentIndex and sheet.StepIndex. While busy or
    // paused, the plots below are redrawn for the step that is already current.
    if ((!AppState.Bridge.IsBusy 
                && !AppState.Bridge.IsPaused))
        {
            currentIndex = stepList.SelectedIndex;
            sheet.StepIndex = currentIndex;
        }
    ApplyRanges();
    RefreshPlots(ResourceLookup.GetFlag(16176)
                != 0);
}
protected override   void   Dispose(bool disposing) 
{ 
    if ((disposing))
        {
            // Detaches from the bridge so its events stop calling into this form after disposal.
            AppState.Bridge.Reset
                -= new Context.ResetHandler(OnReset);
            AppState.Bridge.StepChanged
                -= new Context.StepChangedHandler(OnStepChanged);
            AppState.Bridge.MessageReceived
                -= new Context.MessageHandler(OnMessage);
            AppState.Bridge.SheetChanged
                -= new Context.SheetHandler(OnSheetChanged);
        }
    if ((disposing && (Components != null)))
        {
            ComponentDisposer.Apply(Components);
        }
    // Passes disposing on through Holder0172 after the form's own cleanup.
    Holder0172.Invoke(this, disposing);
}
/// <summary>
/// Creates the six controls, sets their layout, colors and plot defaults, adds them to the form and
/// hooks the list's selection event. Several plot properties set here are set again by the
/// constructor afterwards.
/// </summary>
private void InitializeComponent()
{
    Components = ContainerFactory.Invoke();
    global::System.ComponentModel.ComponentResourceManager resources = InstanceHolder124.Invoke(SingletonHolder0772.Invoke(typeof(PlotForm).TypeHandle));
    stepList = new ColumnView(Components);
    sourcePlot = new ImageSource();
    surfacePlot = new ImageSurface();
    modeCheck = new CheckPanel();
    errorPicture = Holder0512.Invoke();
    errorLabel = Holder0712.Invoke();
    InitBeginner.Apply(errorPicture);
    InstanceHolder1202.Invoke(this);
    // stepList
    CausesValidationSetter.Apply(stepList, ResourceLookup.GetFlag(16180) != 0);
    stepList.FullRowSelect = ResourceLookup.GetFlag(16184) != 0;
    ViewSetter.Apply(stepList, ResourceLookup.GetFlag(16188));
    StaticHolder47.Apply(stepList, new global::System.Drawing.Point(ResourceLookup.GetFlag(16192), ResourceLookup.GetFlag(16196)));
    NameSetter.Apply(stepList, StringTable.GetString(14625));
    stepList.GridVisible = ResourceLookup.GetFlag(16200) != 0;
    stepList.SelectedIndex = ResourceLookup.GetFlag(16204);
    Holder0562.Apply(stepList, null);
    SingletonHolder086.Apply(stepList, new global::System.Drawing.Size(ResourceLookup.GetFlag(16208), ResourceLookup.GetFlag(16212)));
    SingletonHolder0782.Apply(stepList, ResourceLookup.GetFlag(16216));
    stepList.SelectedIndexChanged += new global::System.EventHandler(StepList_SelectedIndexChanged);
    // sourcePlot
    sourcePlot.AutoRange = ResourceLookup.GetFlag(16220) != 0;
    InstanceHolder003.Apply(sourcePlot, InstanceHolder115.Invoke());
    BackgroundLayout.Apply(sourcePlot, ((global::System.Windows.Forms.ImageLayout)(ResourceLookup.GetFlag(16224))));
    sourcePlot.ShowScale = ResourceLookup.GetFlag(16228) != 0;
    sourcePlot.DecimalPlaces = ResourceLookup.GetFlag(16232);
    sourcePlot.AxisColor = InstanceHolder038.Invoke();
    sourcePlot.GridColor = SingletonHolder0852.Invoke();
    sourcePlot.LabelColor = SingletonHolder1172.Invoke();
    sourcePlot.PlotColor = SingletonHolder122.Invoke();
    StaticHolder47.Apply(sourcePlot, new global::System.Drawing.Point(ResourceLookup.GetFlag(16236), ResourceLookup.GetFlag(16240)));
    NameSetter.Apply(sourcePlot, StringTable.GetString(14658));
    sourcePlot.MinimumSpan = ResourceLookup.GetDouble(16244);
    sourcePlot.LineColor = SingletonHolder122.Invoke();
    sourcePlot.Orientation = ((global::App.ImageSource.GaugeOrientation)(ResourceLookup.GetFlag(16252)));
    sourcePlot.Style = ((global::App.ImageSource.GaugeStyle)(ResourceLookup.GetFlag(16256)));
    sourcePlot.ShowLegend = ResourceLookup.GetFlag(16260) != 0;
    sourcePlot.ShowTicks = ResourceLookup.GetFlag(16264) != 0;
    sourcePlot.ShowValues = ResourceLookup.GetFlag(16268) != 0;
    SingletonHolder086.Apply(sourcePlot, new global::System.Drawing.Size(ResourceLookup.GetFlag(16272), ResourceLookup.GetFlag(16276)));
    SingletonHolder0782.Apply(sourcePlot, ResourceLookup.GetFlag(16280));
    sourcePlot.TickCount = ResourceLookup.GetFlag(16284);
    sourcePlot.OffsetText = StringTable.GetString(1240);
    sourcePlot.OffsetStep = ResourceLookup.GetDouble(16288);
    ImageSource imageTarget = sourcePlot;
    global::System.Drawing.Image[] images = new global::System.Drawing.Image[ResourceLookup.GetFlag(16296)];
    images[ResourceLookup.GetFlag(16300)] = ((global::System.Drawing.Image)(StaticHolder33.Apply(resources, StringTable.GetString(14689))));
    images[ResourceLookup.GetFlag(16304)] = ((global::System.Drawing.Image)(StaticHolder33.Apply(resources, StringTable.GetString(14738))));
    images[ResourceLookup.GetFlag(16308)] = ((global::System.Drawing.Image)(StaticHolder33.Apply(resources, StringTable.GetString(14789))));
    images[ResourceLookup.GetFlag(16312)] = ((global::System.Drawing.Image)(StaticHolder33.Apply(resources, StringTable.GetString(14840))));
    imageTarget.Images = images;
    sourcePlot.AxisTitle = StringTable.GetString(13816);
    sourcePlot.TextColor = SingletonHolder1172.Invoke();
    sourcePlot.ShowCursor = ResourceLookup.GetFlag(16316) != 0;
    sourcePlot.Scale = ResourceLookup.GetDouble(16320);
    sourcePlot.Caption = StringTable.GetString(13837);
    // surfacePlot
    surfacePlot.Smooth = ResourceLookup.GetFlag(16328) != 0;
    surfacePlot.LineWidth = ResourceLookup.GetFlag(16332);
    surfacePlot.BackgroundColor = SingletonHolder0852.Invoke();
    surfacePlot.CurveColor = SingletonHolder122.Invoke();
    surfacePlot.FormatText = StringTable.GetString(14048);
    surfacePlot.Tolerance = ResourceLookup.GetDouble(16336);
    surfacePlot.ValueFormat = StringTable.GetString(14053);
    surfacePlot.ShowFrame = ResourceLookup.GetFlag(16344) != 0;
    InstanceHolder003.Apply(surfacePlot, TransparentColor.Invoke());
    surfacePlot.DecimalPlaces = ResourceLookup.GetFlag(16348);
    surfacePlot.AxisColor = InstanceHolder038.Invoke();
    surfacePlot.ShowGrid = ResourceLookup.GetFlag(16352) != 0;
    surfacePlot.Increment = ResourceLookup.GetDouble(16356);
    surfacePlot.GridColor = SingletonHolder0852.Invoke();
    surfacePlot.LabelColor = SingletonHolder1172.Invoke();
    surfacePlot.PlotColor = SingletonHolder122.Invoke();
    StaticHolder47.Apply(surfacePlot, new global::System.Drawing.Point(ResourceLookup.GetFlag(16364), ResourceLookup.GetFlag(16368)));
    SingletonHolder0922.Apply(surfacePlot, new global::System.Windows.Forms.Padding(ResourceLookup.GetFlag(16372)));
    NameSetter.Apply(surfacePlot, StringTable.GetString(14891));
    surfacePlot.SampleCount = ((uint)(ResourceLookup.GetFlag(16376)));
    surfacePlot.MinimumSpan = ResourceLookup.GetDouble(16380);
    surfacePlot.LineColor = SingletonHolder122.Invoke();
    surfacePlot.Orientation = ((global::App.ImageSurface.SurfaceOrientation)(ResourceLookup.GetFlag(16388)));
    surfacePlot.Style = ((global::App.ImageSurface.SurfaceStyle)(ResourceLookup.GetFlag(16392)));
    surfacePlot.ShowLegend = ResourceLookup.GetFlag(16396) != 0;
    surfacePlot.ShowTicks = ResourceLookup.GetFlag(16400) != 0;
    surfacePlot.ShowLimits = ResourceLookup.GetFlag(16404) != 0;
    SingletonHolder086.Apply(surfacePlot, new global::System.Drawing.Size(ResourceLookup.GetFlag(16408), ResourceLookup.GetFlag(16412)));
    SingletonHolder0782.Apply(surfacePlot, ResourceLookup.GetFlag(16416));
    surfacePlot.TickCount = ResourceLookup.GetFlag(16420);
    surfacePlot.OffsetText = StringTable.GetString(14107);
    surfacePlot.UnitText = StringTable.GetString(14114);
    surfacePlot.TextColor = SingletonHolder1172.Invoke();
    surfacePlot.ShowCursor = ResourceLookup.GetFlag(16424) != 0;
    surfacePlot.Scale = ResourceLookup.GetDouble(16428);
    surfacePlot.Caption = StringTable.GetString(14127);
    // modeCheck
    InstanceHolder003.Apply(modeCheck, WhiteColor.Invoke());
    modeCheck.Selected = ResourceLookup.GetFlag(16436) != 0;
    modeCheck.Checked = ResourceLookup.GetFlag(16440) != 0;
    StaticHolder47.Apply(modeCheck, new global::System.Drawing.Point(ResourceLookup.GetFlag(16444), ResourceLookup.GetFlag(16448)));
    NameSetter.Apply(modeCheck, StringTable.GetString(14922));
    SingletonHolder086.Apply(modeCheck, new global::System.Drawing.Size(ResourceLookup.GetFlag(16452), ResourceLookup.GetFlag(16456)));
    SingletonHolder0782.Apply(modeCheck, ResourceLookup.GetFlag(16460));
    // errorPicture
    BackgroundLayout.Apply(errorPicture, ((global::System.Windows.Forms.ImageLayout)(ResourceLookup.GetFlag(16464))));
    StaticHolder47.Apply(errorPicture, new global::System.Drawing.Point(ResourceLookup.GetFlag(16468), ResourceLookup.GetFlag(16472)));
    NameSetter.Apply(errorPicture, StringTable.GetString(13429));
    SingletonHolder086.Apply(errorPicture, new global::System.Drawing.Size(ResourceLookup.GetFlag(16476), ResourceLookup.GetFlag(16480)));
    InstanceHolder034.Apply(errorPicture, ResourceLookup.GetFlag(16484));
    InstanceHolder1412.Apply(errorPicture, ResourceLookup.GetFlag(16488) != 0);
    // errorLabel
    Holder119.Apply(errorLabel, FontFactory.Invoke(StringTable.GetString(2197), ResourceLookup.GetSingle(16492), ((global::System.Drawing.FontStyle)(ResourceLookup.GetFlag(16496))), ((global::System.Drawing.GraphicsUnit)(ResourceLookup.GetFlag(16500))), ((byte)(ResourceLookup.GetFlag(16504)))));
    InstanceHolder1002.Apply(errorLabel, SingletonHolder1172.Invoke());
    StaticHolder47.Apply(errorLabel, new global::System.Drawing.Point(ResourceLookup.GetFlag(16508), ResourceLookup.GetFlag(16512)));
    NameSetter.Apply(errorLabel, StringTable.GetString(13408));
    SingletonHolder086.Apply(errorLabel, new global::System.Drawing.Size(ResourceLookup.GetFlag(16516), ResourceLookup.GetFlag(16520)));
    SingletonHolder0782.Apply(errorLabel, ResourceLookup.GetFlag(16524));
    InstanceHolder015.Apply(errorLabel, ((global::System.Drawing.ContentAlignment)(ResourceLookup.GetFlag(16528))));
    // PlotForm
    AutoScaleModeSetter.Invoke(this, ((global::System.Windows.Forms.AutoScaleMode)(ResourceLookup.GetFlag(16532))));
    InstanceHolder003.Apply(this, TransparentColor.Invoke());
    BackgroundImageSetter.Apply(this, SingletonHolder058.Invoke());
    BackgroundLayout.Apply(this, ((global::System.Windows.Forms.ImageLayout)(ResourceLookup.GetFlag(16536))));
    InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), errorLabel);
    InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), errorPicture);
    InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), modeCheck);
    InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), stepList);
    InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), sourcePlot);
    InstanceHolder0412.Apply(InstanceHolder094.Invoke(this), surfacePlot);
    InstanceHolder073.Apply(this, ResourceLookup.GetFlag(16540) != 0);
    NameSetter.Invoke(this, StringTable.GetString(14949));
    SingletonHolder086.Invoke(this, new global::System.Drawing.Size(ResourceLookup.GetFlag(16544), ResourceLookup.GetFlag(16548)));
    SingletonHolder1202.Apply(errorPicture);
    LayoutResumer.Invoke(this, ResourceLookup.GetFlag(16552) != 0);
}
}
}
