/*
 * Runs a measurement-driven code generation step. Execute resets the outputs, seeds a countdown
 * and calls GenerateCode at once. GenerateCode collects measured deliveries from the other steps
 * in the same panel and builds an injection request. It logs the request to a dated file, lets the
 * user pick a method and injectors in a dialog, then runs either the decoder or one of three
 * coders. The code, extended code, six values, status, error code and message are written into the
 * holders in outputs. A scheduled OnTick then counts the countdown down and calls FinishTest,
 * which reports pass or fail from the Status that GenerateCode left behind.
 */
namespace App
{
    using Torvomex.Library.CodeGen;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// Public results live in ValueHolder instances grouped in the outputs struct; the properties
    /// below read and write their Value or Unit, so outside callers and GenerateCode share the same
    /// holders.
    /// </summary>
    public sealed class EmissionsTest : TestStep
    {
        // Fields
        private SessionState3 selection;
        /// <summary>
        /// Used only when gradMethod matches the configured value and UseCorrection is on; its
        /// BaseName is set from baseName just before DecodeSamples runs.
        /// </summary>
        private ModemDecoder decoder;
        private NamedValue<int> countSetting;
        /// <summary>
        /// Backing setting for OptionC.
        /// </summary>
        private NamedValue<bool> enableSetting;
        /// <summary>
        /// Copied into every InjectionRequest that GenerateCode builds.
        /// </summary>
        private specialFuncEnums specialFunction;
        /// <summary>
        /// A struct field, so its members are assigned in place here; the Outputs property hands
        /// out a copy of the struct, not this field.
        /// </summary>
        private OutputFields outputs;
        /// <summary>
        /// Its default text comes from the same string-table entry as one of the ExportColumns
        /// entries.
        /// </summary>
        protected ValueBox<string> headerLabel;
        /// <summary>
        /// Shared by BaseName and ReferenceFile, and passed to the decoder as its BaseName.
        /// </summary>
        protected ValueBox<string> baseName;
        /// <summary>
        /// Filled once by the static constructor.
        /// </summary>
        public static string[] ExportColumns;
        /// <summary>
        /// Compared as an int with a configured value in GenerateCode to choose the decoder path
        /// over the coder path.
        /// </summary>
        private GradMethods gradMethod;
        /// <summary>
        /// OnTick calls FinishTest only while this is true; at that point it reassigns the flag
        /// from configuration and removes its scheduler task.
        /// </summary>
        private bool waiting;
        /// <summary>
        /// Remaining time before FinishTest runs; Execute seeds it, OnTick decrements it, Evaluate
        /// resets it and Tag shows it as text.
        /// </summary>
        private Label2 countdown;

        // Methods
        static EmissionsTest()
        {
            // The array size and both indexes come from ResourceLookup, so they must agree: an
            // index at or past the size throws during type initialization, which shows up as
            // TypeInitializationException on first use of EmissionsTest.
            string[] columns = new string[ResourceLookup.GetFlag(82488)];
            columns[ResourceLookup.GetFlag(82492)] = StringTable.GetString(75869);
            columns[ResourceLookup.GetFlag(82496)] = StringTable.GetString(76067);
            ExportColumns = columns;
        }

        /// <summary>
        /// Builds every setting and holder with its string-table name and configured default;
        /// nothing here touches the panel or the scheduler.
        /// </summary>
        public EmissionsTest()
        {
            this.decoder = new ModemDecoder();
            this.countSetting = new NamedValue<int>(StringTable.GetString(75805), ResourceLookup.GetFlag(82444));
            this.enableSetting = new NamedValue<bool>(StringTable.GetString(68822), ResourceLookup.GetFlag(82448) != 0);
            this.headerLabel = new ValueBox<string>(StringTable.GetString(75842), StringTable.GetString(75869), ResourceLookup.GetFlag(82452) != 0);
            this.baseName = new ValueBox<string>(StringTable.GetString(75882), "", ResourceLookup.GetFlag(82456) != 0);
            // Starting countdown value; Execute overwrites it before OnTick first runs.
            this.countdown = new Label2(ResourceLookup.GetDouble(82460), (Label2.TokenKind) ResourceLookup.GetFlag(82468));
            // outputs is a struct field, so these assignments fill the field itself rather than a
            // copy.
            this.outputs.Code = new ValueHolder<string>(StringTable.GetString(68851));
            this.outputs.ExtendedCode = new ValueHolder<string>(StringTable.GetString(14565), "", ResourceLookup.GetFlag(82472) != 0);
            this.outputs.Remark = new ValueHolder<string>(StringTable.GetString(68880));
            this.outputs.Value1 = new ValueHolder<double>(StringTable.GetString(75905));
            this.outputs.Value2 = new ValueHolder<double>(StringTable.GetString(75932));
            this.outputs.Value3 = new ValueHolder<double>(StringTable.GetString(75959));
            this.outputs.Value4 = new ValueHolder<double>(StringTable.GetString(75986));
            this.outputs.Value5 = new ValueHolder<double>(StringTable.GetString(76013));
            this.outputs.Value6 = new ValueHolder<double>(StringTable.GetString(76040));
            // Duration writes through to the base LastMeasurement.
            this.Duration = new Label2(ResourceLookup.GetDouble(82476), (Label2.TokenKind) ResourceLookup.GetFlag(82484));
            this.selection = new SessionState3();
        }

        /// <summary>
        /// Fixed display text from the string table.
        /// </summary>
        public override string Label
        {
            get
            {
                return StringTable.GetString(19753);
            }
        }

        /// <summary>
        /// Code, ExtendedCode and Value1 to Value6 pass straight through to the matching holder's
        /// Value; GenerateCode fills them, and Reset and CopyFrom put them back to configured
        /// defaults.
        /// </summary>
        public string Code
        {
            get
            {
                return this.outputs.Code.Value;
            }
            set
            {
                this.outputs.Code.Value = value;
            }
        }

        public string ExtendedCode
        {
            get
            {
                return this.outputs.ExtendedCode.Value;
            }
            set
            {
                this.outputs.ExtendedCode.Value = value;
            }
        }

        public double Value1
        {
            get
            {
                return this.outputs.Value1.Value;
            }
            set
            {
                this.outputs.Value1.Value = value;
            }
        }

        public double Value2
        {
            get
            {
                return this.outputs.Value2.Value;
            }
            set
            {
                this.outputs.Value2.Value = value;
            }
        }

        public double Value3
        {
            get
            {
                return this.outputs.Value3.Value;
            }
            set
            {
                this.outputs.Value3.Value = value;
            }
        }

        public double Value4
        {
            get
            {
                return this.outputs.Value4.Value;
            }
            set
            {
                this.outputs.Value4.Value = value;
            }
        }

        public double Value5
        {
            get
            {
                return this.outputs.Value5.Value;
            }
            set
            {
                this.outputs.Value5.Value = value;
            }
        }

        public double Value6
        {
            get
            {
                return this.outputs.Value6.Value;
            }
            set
            {
                this.outputs.Value6.Value = value;
            }
        }

        /// <summary>
        /// Maps to the Unit of the Code holder rather than a separate status; CopyFrom sets it from
        /// a configured Callback value.
        /// </summary>
        public Callback CodeStatus
        {
            get
            {
                return this.outputs.Code.Unit;
            }
            set
            {
                this.outputs.Code.Unit = value;
            }
        }

        /// <summary>
        /// Read by GenerateCode when it builds the request, so changes take effect on the next
        /// Execute.
        /// </summary>
        public specialFuncEnums SpecialFunction
        {
            get
            {
                return this.specialFunction;
            }
            set
            {
                this.specialFunction = value;
            }
        }

        /// <summary>
        /// Returns a copy of the struct; assigning a holder to a field of the returned value leaves
        /// this step's outputs unchanged.
        /// </summary>
        public OutputFields Outputs
        {
            get
            {
                return this.outputs;
            }
        }

        /// <summary>
        /// Same storage as ReferenceFile.
        /// </summary>
        public string BaseName
        {
            get
            {
                return this.baseName.Value;
            }
            set
            {
                this.baseName.Value = value;
            }
        }

        /// <summary>
        /// Its integer value is compared with a configured value, so which member picks the decoder
        /// path depends on configuration.
        /// </summary>
        public GradMethods GradMethod
        {
            get
            {
                return this.gradMethod;
            }
            set
            {
                this.gradMethod = value;
            }
        }

        /// <summary>
        /// Lets callers read the decoder's ErrorCode, Message and Details after a decoder run.
        /// </summary>
        public ModemDecoder Decoder
        {
            get
            {
                return this.decoder;
            }
        }

        /// <summary>
        /// Duration and GradientPeriod both read and write the base LastMeasurement, so setting one
        /// changes what the other returns.
        /// </summary>
        public Label2 Duration { get => this.LastMeasurement; set => this.LastMeasurement = value; }
        public Label2 GradientPeriod { get => this.LastMeasurement; set => this.LastMeasurement = value; }

        /// <summary>
        /// OptionA and OptionB store into the base Recording and Capturing; UseCorrection and
        /// UseInjectorList are read-only views of them, so setting OptionA switches correction mode
        /// and OptionB switches injector-list mode in GenerateCode.
        /// </summary>
        public bool OptionA { get => this.Recording; set => this.Recording = value; }
        public bool OptionB { get => this.Capturing; set => this.Capturing = value; }
        public bool OptionC { get => this.enableSetting.Value; set => this.enableSetting.Value = value; }
        public bool UseCorrection => this.OptionA;
        public bool UseInjectorList => this.OptionB;

        /// <summary>
        /// ResultFile maps to the base DataPane, ReferenceFile to baseName, and Message to the
        /// Remark holder that FinishTest shows on failure.
        /// </summary>
        public string ResultFile { get => this.DataPane; set => this.DataPane = value; }
        public string ReferenceFile { get => this.baseName.Value; set => this.baseName.Value = value; }
        public string Message { get => this.outputs.Remark.Value; set => this.outputs.Remark.Value = value; }

        /// <summary>
        /// Resets every output value and its unit to the configured defaults. The remark (Message)
        /// is cleared here.
        /// </summary>
        public override void Reset()
        {
            // The base reset runs first; the assignments below then set every holder's value and
            // unit whatever the base did.
            base.Reset();
            this.outputs.Remark.Value = "";
            // Units are Callback values cast from configured integers.
            this.outputs.Remark.Unit = (Callback) ResourceLookup.GetFlag(81828);
            this.outputs.Code.Value = "";
            this.outputs.Code.Unit = (Callback) ResourceLookup.GetFlag(81832);
            this.outputs.ExtendedCode.Value = "";
            this.outputs.ExtendedCode.Unit = (Callback) ResourceLookup.GetFlag(81836);
            this.outputs.Value1.Value = ResourceLookup.GetDouble(81840);
            this.outputs.Value1.Unit = (Callback) ResourceLookup.GetFlag(81848);
            this.outputs.Value2.Value = ResourceLookup.GetDouble(81852);
            this.outputs.Value2.Unit = (Callback) ResourceLookup.GetFlag(81860);
            this.outputs.Value3.Value = ResourceLookup.GetDouble(81864);
            this.outputs.Value3.Unit = (Callback) ResourceLookup.GetFlag(81872);
            this.outputs.Value4.Value = ResourceLookup.GetDouble(81876);
            this.outputs.Value4.Unit = (Callback) ResourceLookup.GetFlag(81884);
            this.outputs.Value5.Value = ResourceLookup.GetDouble(81888);
            this.outputs.Value5.Unit = (Callback) ResourceLookup.GetFlag(81896);
            this.outputs.Value6.Value = ResourceLookup.GetDouble(81900);
            this.outputs.Value6.Unit = (Callback) ResourceLookup.GetFlag(81908);
        }

        /// <summary>
        /// Puts Code, ExtendedCode, the six values and CodeStatus back to configured defaults, then
        /// returns whatever base.CopyFrom returns; the Remark (Message) is left as it is, unlike
        /// Reset.
        /// </summary>
        public override bool CopyFrom(StateSnapshot snapshot)
        {
            this.Code = "";
            this.ExtendedCode = "";
            this.Value1 = ResourceLookup.GetDouble(81912);
            this.Value2 = ResourceLookup.GetDouble(81920);
            this.Value3 = ResourceLookup.GetDouble(81928);
            this.Value4 = ResourceLookup.GetDouble(81936);
            this.Value5 = ResourceLookup.GetDouble(81944);
            this.Value6 = ResourceLookup.GetDouble(81952);
            this.CodeStatus = (Callback) ResourceLookup.GetFlag(81960);
            return base.CopyFrom(snapshot);
        }

        /// <summary>
        /// Text of the countdown, so it changes on every tick that decrements it.
        /// </summary>
        public override string Tag
        {
            get
            {
                return this.countdown.ToString();
            }
        }

        /// <summary>
        /// Execute runs GenerateCode synchronously, which may show a dialog, write log files and
        /// call a coder, and only then registers OnTick. Its return value comes from configuration,
        /// not from whether a code was produced.
        /// </summary>
        public override bool Execute(Context context)
        {
            Holder141.Call(this, context);
            bool flag = base.Execute(context);
            this.Status = (Callback) ResourceLookup.GetFlag(81964);
            // Clears every output before generation so values from a previous run cannot leak into
            // this one.
            this.Reset();
            this.waiting = ResourceLookup.GetFlag(81968) != 0;
            // Seeds the countdown that OnTick counts down to the finish.
            this.countdown = lastMeasurement.Value;
            // Runs before the tick is scheduled, so Status, Code and Message are final before
            // FinishTest can read them.
            this.GenerateCode();
            // OnTick later removes itself with a fresh delegate for the same target and method;
            // .NET delegates with the same target and method compare equal.
            Scheduler.Add(new Scheduler.ScheduleTask(this.OnTick));
            return (ResourceLookup.GetFlag(81972) != 0);
        }

        /// <summary>
        /// On each scheduler tick the countdown is compared with a configured threshold. While it
        /// is greater, one configured step is subtracted; once it is not greater and waiting is
        /// set, the task is removed and the step finishes. With a threshold of 0, a step of 1 and a
        /// start of 3, ticks give 2, 1, 0, and the next tick finishes.
        /// </summary>
        private void OnTick()
        {
            if (Label2.IsGreater(this.countdown, new Label2(ResourceLookup.GetDouble(81976), (Label2.TokenKind) ResourceLookup.GetFlag(81984))))
            {
                this.countdown = Label2.Subtract(this.countdown, new Label2(ResourceLookup.GetDouble(81988), (Label2.TokenKind) ResourceLookup.GetFlag(81996)));
            }
            else if (this.waiting)
            {
                // Reassigned before removal and FinishTest so a tick that arrives during finishing
                // does not finish a second time while the flag reads false.
                this.waiting = ResourceLookup.GetFlag(82000) != 0;
                Scheduler.Remove(new Scheduler.ScheduleTask(this.OnTick));
                this.FinishTest();
            }
        }

        /// <summary>
        /// Resets the countdown to a configured value and returns a configured flag; Status and
        /// outputs are not touched.
        /// </summary>
        public override bool Evaluate()
        {
            this.countdown = new Label2(ResourceLookup.GetDouble(82004), (Label2.TokenKind) ResourceLookup.GetFlag(82012));
            return (ResourceLookup.GetFlag(82016) != 0);
        }

        private void FinishTest()
        {
            // Status was set by GenerateCode; only the configured value counts as a pass, and
            // every other status goes down the failure path.
            if (((int) this.Status) == ResourceLookup.GetFlag(82020))
            {
                InstanceHolder1402.Call(this).StepPassed();
            }
            else
            {
                // Passed by ref, so ShowFailure may change it; the current Message, set by
                // GenerateCode, is the text shown.
                bool flag = ResourceLookup.GetFlag(82024) != 0;
                InstanceHolder1402.Call(this).ShowFailure(ref flag, this.Message);
                InstanceHolder1402.Call(this).StepFailed();
            }
        }

        /// <summary>
        /// Copies each field of an export-coder result into a new code-data object through getter
        /// and setter delegates, so the logging and output code after the coder call can treat all
        /// three coder paths the same way.
        /// </summary>
        private void ConvertResult(ExportResult source, out CodeResult result)
        {
            result = new RecentFileStore.CodeData();
            SingletonHolder041.Invoke(result, "");
            SingletonHolder110.Invoke(result, ResultCodeGetter.Invoke(source));
            SingletonHolder102.Invoke(result, InstanceHolder127.Invoke(source));
            SingletonHolder020.Invoke(result, ResultTextGetter.Invoke(source));
            Holder0892.Invoke(result, SingletonHolder127.Invoke(source));
            SingletonHolder110.Invoke(result, ResultCodeGetter.Invoke(source));
            ResultValueSetter.Invoke(result, InstanceHolder0052.Invoke(source));
            Holder063.Invoke(result, InstanceHolder008.Invoke(source));
            SingletonHolder145.Invoke(result, ResultValueGetter.Invoke(source));
        }

        /// <summary>
        /// Copies the injection request into an ExportRequest for the export coder. Deliveries is
        /// an array, so both requests share the same array rather than separate copies; the
        /// injector list, code character, flag, offset and offset-use flag are carried across
        /// through accessors.
        /// </summary>
        private void BuildExportRequest(RequestBase source, out ExportRequestBase result)
        {
            result = new ExportRequest();
            result.Deliveries = source.Deliveries;
            Holder1342.Invoke(result, InjectorListGetter.Invoke(source));
            Holder099.Invoke(result, CodeCharGetter.Invoke(source));
            SingletonHolder028.Invoke(result, Holder090.Invoke(source));
            OffsetSetter.Invoke(result, InstanceHolder045.Invoke(source));
            Holder0592.Invoke(result, InstanceHolder1432.Invoke(source));
        }

        /// <summary>
        /// Scans the panel for measurements, builds the request, logs and chooses the method, runs
        /// the generator and sets every output. All paths end with Status set and Code either
        /// filled or empty, which FinishTest relies on.
        /// </summary>
        private void GenerateCode()
        {
            bool proceed;
            // Decides whether editor stations are shifted before indexing Deliveries and whether
            // the code character and length are logged; a run WorkflowRunner whose code text has
            // the configured length switches it.
            bool offsetIndex = ((byte) ResourceLookup.GetFlag(82028)) != 0;
            // Logged only when offsetIndex is set; updated from each run WorkflowRunner, so the
            // last one in panel order wins.
            int codeLength = ResourceLookup.GetFlag(82032);
            // Size of Deliveries, derived by SingletonHolder067 from two configured numbers; every
            // station index written later must stay below it or the assignment throws.
            int length = SingletonHolder067.Call(ResourceLookup.GetFlag(82036), ResourceLookup.GetFlag(82040));
            string method = string.Empty;
            RequestBase request = new InjectionRequest();
            ExportRequestBase exportRequest;
            ExportResult exportResult;
            CodeResult codeResult;
            string message = string.Empty;
            request = new InjectionRequest();
            request.Deliveries = new double[length];
            // Supplies the injector list that the later loops fill, log and clear.
            SingletonHolder1122.Invoke(request, SingletonHolder0902.Call());
            // Default code character, replaced when a run WorkflowRunner has code text of the
            // configured length.
            SingletonHolder0832.Invoke(request, (char) ResourceLookup.GetFlag(82044));
            ContainerPanel panel;
            // Seeds slots from a configured start with a configured step; any slot the loop skips
            // keeps the array default of 0.0.
            for (int i = ResourceLookup.GetFlag(82048); i < length; i += ResourceLookup.GetFlag(82060))
            {
                request.Deliveries[i] = ResourceLookup.GetDouble(82052);
            }
            Holder055.Invoke(request, ResourceLookup.GetDouble(82064));
            // The use-offset flag starts from configuration and is set again from a different
            // configured value when UseCorrection is on.
            InstanceHolder0122.Invoke(request, ResourceLookup.GetFlag(82072) != 0);
            InstanceHolder083.Invoke(request, this.specialFunction);
            // Outputs are cleared before collecting, so an aborted or failed run leaves no stale
            // code or values.
            this.Code = "";
            this.ExtendedCode = "";
            this.Value1 = ResourceLookup.GetDouble(82076);
            this.Value2 = ResourceLookup.GetDouble(82084);
            this.Value3 = ResourceLookup.GetDouble(82092);
            this.Value4 = ResourceLookup.GetDouble(82100);
            this.Value5 = ResourceLookup.GetDouble(82108);
            this.Value6 = ResourceLookup.GetDouble(82116);
            if (this.UseCorrection)
            {
                InstanceHolder0122.Invoke(request, ResourceLookup.GetFlag(82124) != 0);
            }
            // The step must be hosted in a context whose Panel is a ContainerPanel; otherwise
            // panel is null and the loop below throws NullReferenceException.
            panel = (InstanceHolder1402.Call(this) as Context).Panel as ContainerPanel;
            // Starts from configuration; the scan sets it to another configured value and stops as
            // soon as a selected or already-run step has an unexpected status.
            proceed = ((byte) ResourceLookup.GetFlag(82128)) != 0;
            int position = ResourceLookup.GetFlag(82132);
            // The loop runs from a configured start position through LastIndex inclusive; every
            // item must be a TestStep, since a null step would throw at the IsSelected check.
            while (position <= ((ItemList) panel).Steps.LastIndex)
            {
                TestStep step = ((ItemList) panel).GetItem(position) as TestStep;
                // Skips this step so its own status, just set by Execute, does not block the scan.
                if (step != this)
                {
                    if (step.IsSelected || step.HasRun)
                    {
                        // Any other selected or run step whose status differs from the configured
                        // value aborts collection, and the method ends in the failure branch at
                        // the bottom.
                        if (((int) step.Status) != ResourceLookup.GetFlag(82136))
                        {
                            proceed = ((byte) ResourceLookup.GetFlag(82140)) != 0;
                            break;
                        }
                    }
                    WorkflowRunner runner = step as WorkflowRunner;
                    if ((runner != null) && runner.HasRun)
                    {
                        // Measured as text length; when it matches the configured length, the code
                        // character is taken from the configured position of the upper-cased (or
                        // otherwise transformed) code text.
                        codeLength = TextLength.Invoke(runner.CodeText);
                        if (TextLength.Invoke(runner.CodeText) == ResourceLookup.GetFlag(82144))
                        {
                            SingletonHolder0832.Invoke(request, SingletonHolder0802.Invoke(InstanceHolder0502.Invoke(runner.CodeText), ResourceLookup.GetFlag(82148)));
                            offsetIndex = ((byte) ResourceLookup.GetFlag(82152)) != 0;
                        }
                    }
                    DocumentEditor editor = step as DocumentEditor;
                    if ((editor != null) && editor.HasRun)
                    {
                        // Only stations in the configured half-open range are used; with
                        // offsetIndex set they are shifted down by a configured amount, so with a
                        // shift of 1, station 3 fills slot 2.
                        if ((editor.Station >= ResourceLookup.GetFlag(82156)) && (editor.Station < ResourceLookup.GetFlag(82160)))
                        {
                            int index = offsetIndex ? (editor.Station - ResourceLookup.GetFlag(82164)) : editor.Station;
                            if (index >= ResourceLookup.GetFlag(82168))
                            {
                                if (this.UseCorrection)
                                {
                                    // With correction, the delivery is the measurement minus the
                                    // middle of the limits: with lower 10, upper 14 and a divisor
                                    // of 2 the mean is 12, so a measurement of 12.5 stores 0.5.
                                    double lower = editor.ToolbarList.Limits.Lower.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82172), ResourceLookup.GetDouble(82176));
                                    double mean = lower + editor.ToolbarList.Limits.Upper.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82184), ResourceLookup.GetDouble(82188));
                                    mean /= ResourceLookup.GetDouble(82196);
                                    request.Deliveries[index] = editor.Measured.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82204), ResourceLookup.GetDouble(82208)) - mean;
                                }
                                else
                                {
                                    // Without correction, the raw measurement is stored.
                                    request.Deliveries[index] = editor.Measured.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82216), ResourceLookup.GetDouble(82220));
                                }
                            }
                        }
                    }
                    // Same collection as for editors, but the station is used directly as the slot
                    // and is never shifted by offsetIndex; a later step with the same station
                    // overwrites an earlier one.
                    DocumentModel model = step as DocumentModel;
                    if ((model != null) && (model.HasRun && (model.Station >= ResourceLookup.GetFlag(82228))))
                    {
                        if (model.Station < ResourceLookup.GetFlag(82232))
                        {
                            int station = model.Station;
                            if (station >= ResourceLookup.GetFlag(82236))
                            {
                                if (this.UseCorrection)
                                {
                                    double lower = model.FirstDimensions.Limits.Lower.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82240), ResourceLookup.GetDouble(82244));
                                    double mean = lower + model.FirstDimensions.Limits.Upper.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82252), ResourceLookup.GetDouble(82256));
                                    mean /= ResourceLookup.GetDouble(82264);
                                    request.Deliveries[station] = model.Outputs.Measured.Value.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82272), ResourceLookup.GetDouble(82276)) - mean;
                                }
                                else
                                {
                                    request.Deliveries[station] = model.Outputs.Measured.Value.GetValue((Dimension.ElementKind) ResourceLookup.GetFlag(82284), ResourceLookup.GetDouble(82288));
                                }
                            }
                        }
                    }
                }
                // Advances by a configured step, so some panel positions may be skipped.
                position += ResourceLookup.GetFlag(82296);
            }
            if (proceed)
            {
                string dateStamp;
                string timeStamp;
                // Uses every selected injector when injector-list mode is on and the selection is
                // larger than a configured count; otherwise only the current injector. A
                // configured substring is removed from each name.
                if (this.UseInjectorList && (AppState.SelectedInjectors.Count > ResourceLookup.GetFlag(82300)))
                {
                    foreach (string injector in AppState.SelectedInjectors)
                    {
                        string reference = injector.Replace(StringTable.GetString(337), "");
                        InjectorListGetter.Invoke(request).Add(reference);
                    }
                }
                else
                {
                    string reference = AppState.CurrentInjector.Replace(StringTable.GetString(337), "");
                    InjectorListGetter.Invoke(request).Add(reference);
                }
                // The coder's log path is built under the data folder.
                LogPathSetter.Invoke(request, string.Concat(HostInfo2.DataFolder, StringTable.GetString(74628)));
                DateTime now = DateTime.Now;
                dateStamp = now.ToString(StringTable.GetString(7881));
                now = DateTime.Now;
                timeStamp = now.ToString(StringTable.GetString(7898));
                // File name is the data folder, a prefix, the date stamp and a suffix, so runs
                // with the same date stamp share one file. The later writers reopen the same path
                // with their own configured append flags, so the sections of a run follow each
                // other.
                using (StreamWriter writer = new StreamWriter(string.Concat(HostInfo2.DataFolder, StringTable.GetString(74655), dateStamp, StringTable.GetString(63555)), ResourceLookup.GetFlag(82304) != 0))
                {
                    writer.WriteLine("");
                    writer.WriteLine(StringTable.GetString(74672));
                    writer.WriteLine(string.Concat(StringTable.GetString(74773), dateStamp, StringTable.GetString(7933), timeStamp));
                    writer.WriteLine(StringTable.GetString(74796));
                    // Numbers each injector line from a configured start, incremented after
                    // printing.
                    int counter = ResourceLookup.GetFlag(82308);
                    foreach (string reference in InjectorListGetter.Invoke(request))
                    {
                        int number = counter;
                        counter = number + ResourceLookup.GetFlag(82312);
                        writer.Write(string.Concat(StringTable.GetString(74819), number.ToString(), StringTable.GetString(5981)));
                        writer.WriteLine(reference);
                    }
                    writer.WriteLine(string.Concat(StringTable.GetString(74838), offsetIndex ? StringTable.GetString(74884) : StringTable.GetString(74873)));
                    if (offsetIndex)
                    {
                        char code = CodeCharGetter.Invoke(request);
                        writer.WriteLine(string.Concat(StringTable.GetString(74893), code.ToString()));
                        writer.WriteLine(string.Format(StringTable.GetString(74916), codeLength));
                    }
                    counter = ResourceLookup.GetFlag(82316);
                    // GetLength takes a dimension number; Deliveries is one-dimensional, so the
                    // configured dimension must be 0 or GetLength throws.
                    while (counter < request.Deliveries.GetLength(ResourceLookup.GetFlag(82328)))
                    {
                        // The printed label is a configured base plus the slot index, so a base of
                        // 1 labels slot 0 as 1.
                        int number = ResourceLookup.GetFlag(82320) + counter;
                        writer.Write(string.Concat(StringTable.GetString(74953), number.ToString(), StringTable.GetString(5981)));
                        writer.WriteLine(request.Deliveries[counter]);
                        counter += ResourceLookup.GetFlag(82324);
                    }
                    writer.Write(StringTable.GetString(74972));
                    double offset = InstanceHolder045.Invoke(request);
                    writer.WriteLine(offset.ToString());
                    writer.Write(StringTable.GetString(75025));
                    bool useOffset = InstanceHolder1432.Invoke(request);
                    writer.WriteLine(useOffset.ToString());
                    writer.WriteLine("");
                }
                // A zero expected count disables the check; a mismatch only writes a separate log
                // listing each reference with its index, and generation continues.
                if (ExpectedInjectorCount.Call() != 0)
                {
                    if (InjectorListGetter.Invoke(request).Count != ExpectedInjectorCount.Call())
                    {
                        ILogSink log = new Uploader(string.Concat(HostInfo2.DataFolder, StringTable.GetString(75070)));
                        log.WriteLine(StringTable.GetString(75103));
                        log.WriteLine(StringTable.GetString(75170));
                        log.WriteLine(string.Format(StringTable.GetString(75237), ExpectedInjectorCount.Call()));
                        log.WriteLine(string.Format(StringTable.GetString(75276), InjectorListGetter.Invoke(request).Count));
                        int item = ResourceLookup.GetFlag(82332);
                        while (item < InjectorListGetter.Invoke(request).Count)
                        {
                            log.WriteLine(string.Format(StringTable.GetString(75311), item, InjectorListGetter.Invoke(request)[item]));
                            item += ResourceLookup.GetFlag(82336);
                        }
                        log.Close();
                    }
                }
                // The dialog decides the method and the final injectors; the list built above is
                // logged and checked, then replaced completely by the dialog's items.
                int dialogResult = this.selection.ShowDialog(AppState.Machine);
                method = this.selection.SelectedMethod;
                InjectorListGetter.Invoke(request).Clear();
                foreach (string selected in this.selection.SelectedItems)
                {
                    string reference = selected.Replace(StringTable.GetString(337), "");
                    InjectorListGetter.Invoke(request).Add(reference);
                }
                using (StreamWriter writer = new StreamWriter(string.Concat(HostInfo2.DataFolder, StringTable.GetString(74655), dateStamp, StringTable.GetString(63555)), ResourceLookup.GetFlag(82340) != 0))
                {
                    writer.Write(StringTable.GetString(75336));
                    writer.WriteLine(method);
                    writer.WriteLine(StringTable.GetString(75361));
                    int counter = ResourceLookup.GetFlag(82344);
                    foreach (string reference in InjectorListGetter.Invoke(request))
                    {
                        int number = counter;
                        counter = number + ResourceLookup.GetFlag(82348);
                        writer.Write(string.Concat(StringTable.GetString(74819), number.ToString(), StringTable.GetString(5981)));
                        writer.WriteLine(reference);
                    }
                }
                // The decoder path needs both the configured gradMethod and correction mode; with
                // correction off, a matching gradMethod still falls through to the coder path.
                if ((int) this.gradMethod == ResourceLookup.GetFlag(82352))
                {
                    if (this.UseCorrection)
                    {
                        this.decoder.BaseName = this.baseName.Value;
                        // Only Code is produced here; ExtendedCode and the six values keep the
                        // cleared values set earlier.
                        this.Code = this.decoder.DecodeSamples(request.Deliveries);
                        this.Status = (Callback) ResourceLookup.GetFlag(82356);
                        this.Message = "";
                        this.ErrorCode = Convert.ToUInt32(this.decoder.ErrorCode);
                        // An empty code counts as failure; the decoder's message is translated
                        // into Message for FinishTest to show.
                        if (this.Code == "")
                        {
                            this.Message = Converter2.Translate(this.decoder.Message);
                            this.Status = (Callback) ResourceLookup.GetFlag(82360);
                        }
                        using (StreamWriter writer = new StreamWriter(string.Concat(HostInfo2.DataFolder, StringTable.GetString(74655), dateStamp, StringTable.GetString(63555)), ResourceLookup.GetFlag(82364) != 0))
                        {
                            writer.WriteLine(StringTable.GetString(75400));
                            writer.WriteLine(StringTable.GetString(75479));
                            writer.WriteLine(this.Message);
                            writer.WriteLine(this.decoder.Details);
                        }
                        // Returns early, so the coder section and its result log are skipped on
                        // this path.
                        return;
                    }
                }
                Point location = new Point();
                Rectangle area = ScreenBounds.Invoke(Holder0352.Call());
                // The busy form is placed at screen size divided by configured divisors; with
                // divisors of 2 on a 1920 by 1080 screen it sits at 960, 540.
                location.X = area.Width / ResourceLookup.GetFlag(82368);
                location.Y = area.Height / ResourceLookup.GetFlag(82372);
                using (BusyForm busyForm = new BusyForm(location))
                {
                    // The method is matched by exact string comparison with three string-table
                    // entries; the export path converts the request before the call and the result
                    // after it.
                    if (method == StringTable.GetString(75504))
                    {
                        message = AppState.PrimaryCoder.Generate(request, out codeResult);
                        exportResult = null;
                    }
                    else if (method == StringTable.GetString(75515))
                    {
                        this.BuildExportRequest(request, out exportRequest);
                        message = AppState.ExportCoder.Export(exportRequest, out exportResult);
                        this.ConvertResult(exportResult, out codeResult);
                    }
                    else if (method == StringTable.GetString(75538))
                    {
                        message = AppState.SecondaryCoder.Generate(request, out codeResult);
                        exportResult = null;
                    }
                    else
                    {
                        // An unrecognized method sets a failure status and message and returns
                        // before anything is logged or the codes are set.
                        this.Message = Converter2.Translate(StringTable.GetString(75549));
                        this.Status = (Callback) ResourceLookup.GetFlag(82376);
                        return;
                    }
                }
                using (StreamWriter writer = new StreamWriter(string.Concat(HostInfo2.DataFolder, StringTable.GetString(74655), dateStamp, StringTable.GetString(63555)), ResourceLookup.GetFlag(82380) != 0))
                {
                    writer.WriteLine(StringTable.GetString(75400));
                    writer.WriteLine(StringTable.GetString(75479));
                    int counter = ResourceLookup.GetFlag(82384);
                    // Null codes are left out of the log instead of writing empty lines.
                    if (InstanceHolder1322.Invoke(codeResult) != null)
                    {
                        writer.Write(StringTable.GetString(75604));
                        writer.WriteLine(InstanceHolder0502.Invoke(InstanceHolder1322.Invoke(codeResult)));
                    }
                    if (SecondCodeGetter.Invoke(codeResult) != null)
                    {
                        writer.Write(StringTable.GetString(75627));
                        writer.WriteLine(InstanceHolder0502.Invoke(SecondCodeGetter.Invoke(codeResult)));
                    }
                    writer.Write(StringTable.GetString(75674));
                    writer.WriteLine(InstanceHolder0422.Invoke(codeResult).ToString());
                    counter = ResourceLookup.GetFlag(82388);
                    // As with Deliveries, the configured dimension must be valid for the values
                    // array.
                    while (counter < ValuesGetter.Invoke(codeResult).GetLength(ResourceLookup.GetFlag(82400)))
                    {
                        int number = ResourceLookup.GetFlag(82392) + counter;
                        writer.Write(string.Concat(StringTable.GetString(75701), number.ToString(), StringTable.GetString(5981)));
                        writer.WriteLine(ValuesGetter.Invoke(codeResult)[counter]);
                        counter += ResourceLookup.GetFlag(82396);
                    }
                    if (Holder0862.Invoke(codeResult) != null)
                    {
                        writer.Write(StringTable.GetString(75714));
                        writer.WriteLine(InstanceHolder0502.Invoke(Holder0862.Invoke(codeResult)));
                    }
                    writer.Write(StringTable.GetString(75747));
                    int row = RowGetter.Invoke(codeResult);
                    writer.WriteLine(row.ToString());
                    writer.Write(StringTable.GetString(75780));
                    char grade = SingletonHolder0192.Invoke(codeResult);
                    writer.WriteLine(grade.ToString());
                }
                // The default errorEnums value means success; any other value clears both codes
                // and records the error and the translated coder message.
                if (InstanceHolder0422.Invoke(codeResult) != default(errorEnums))
                {
                    this.Status = (Callback) ResourceLookup.GetFlag(82404);
                    this.Code = string.Empty;
                    this.ExtendedCode = string.Empty;
                    this.ErrorCode = Convert.ToUInt32(InstanceHolder0422.Invoke(codeResult));
                    this.Message = Converter2.Translate(string.Concat(StringTable.GetString(4959), message));
                }
                else
                {
                    this.Status = (Callback) ResourceLookup.GetFlag(82408);
                    this.Code = InstanceHolder1322.Invoke(codeResult);
                    this.ExtendedCode = SecondCodeGetter.Invoke(codeResult);
                    // Each value comes from a configured index into the coder's values, which must
                    // hold enough entries or the read throws.
                    this.Value1 = ValuesGetter.Invoke(codeResult)[ResourceLookup.GetFlag(82412)];
                    this.Value2 = ValuesGetter.Invoke(codeResult)[ResourceLookup.GetFlag(82416)];
                    this.Value3 = ValuesGetter.Invoke(codeResult)[ResourceLookup.GetFlag(82420)];
                    this.Value4 = ValuesGetter.Invoke(codeResult)[ResourceLookup.GetFlag(82424)];
                    this.Value5 = ValuesGetter.Invoke(codeResult)[ResourceLookup.GetFlag(82428)];
                    this.Value6 = ValuesGetter.Invoke(codeResult)[ResourceLookup.GetFlag(82432)];
                    this.ErrorCode = (uint) ResourceLookup.GetFlag(82436);
                    this.Message = "";
                }
            }
            else
            {
                // Reached when the panel scan found a step with an unexpected status; Message is
                // empty, so FinishTest shows the failure with no text.
                this.Status = (Callback) ResourceLookup.GetFlag(82440);
                this.Code = string.Empty;
                this.ExtendedCode = string.Empty;
                this.Message = "";
            }
        }

        // Nested Types
        public sealed class InjectionRequest : RequestBase
        {
            // Fields
            private double[] deliveries;
            /// <summary>
            /// A public list separate from the injRefList backing field; writing one does not
            /// change the other.
            /// </summary>
            public List<string> injectorReferences;
            private bool useOffset;
            private List<string> injectorRefs;
            private double deliveryOffset;
            private string path;
            private char isaCode;
            private specialFuncEnums function;

            // Methods
            public InjectionRequest()
            {
            }

            /// <summary>
            /// Plain stored values with no checks; GenerateCode reaches them through accessor
            /// delegates.
            /// </summary>
            public bool useOffsetDelivery
            {
                get
                {
                    return this.useOffset;
                }
                set
                {
                    this.useOffset = value;
                }
            }

            public List<string> injRefList
            {
                get
                {
                    return this.injectorRefs;
                }
                set
                {
                    this.injectorRefs = value;
                }
            }

            public double machineDeliveryOffset
            {
                get
                {
                    return this.deliveryOffset;
                }
                set
                {
                    this.deliveryOffset = value;
                }
            }

            /// <summary>
            /// Explicit implementation, so Deliveries can only be read or written through a
            /// RequestBase reference, which is how GenerateCode holds the request.
            /// </summary>
            double[] RequestBase.Deliveries
            {
                get
                {
                    return this.deliveries;
                }
                set
                {
                    this.deliveries = value;
                }
            }

            public string logPath
            {
                get
                {
                    return this.path;
                }
                set
                {
                    this.path = value;
                }
            }

            public char ISACode
            {
                get
                {
                    return this.isaCode;
                }
                set
                {
                    this.isaCode = value;
                }
            }

            public specialFuncEnums specialFunction
            {
                get
                {
                    return this.function;
                }
                set
                {
                    this.function = value;
                }
            }
        }

        public sealed class ExportRequest : ExportRequestBase
        {
            // Fields
            private double[] deliveries;
            /// <summary>
            /// Separate from injRefList's backing field, as in InjectionRequest.
            /// </summary>
            public List<string> injectorReferences;
            private bool useOffset;
            private List<string> injectorRefs;
            private double deliveryOffset;
            private string path;
            private char isaCode;

            // Methods
            public ExportRequest()
            {
            }

            /// <summary>
            /// Same plain stored values as InjectionRequest, without specialFunction;
            /// BuildExportRequest fills them.
            /// </summary>
            public bool useOffsetDelivery
            {
                get
                {
                    return this.useOffset;
                }
                set
                {
                    this.useOffset = value;
                }
            }

            public List<string> injRefList
            {
                get
                {
                    return this.injectorRefs;
                }
                set
                {
                    this.injectorRefs = value;
                }
            }

            public double machineDeliveryOffset
            {
                get
                {
                    return this.deliveryOffset;
                }
                set
                {
                    this.deliveryOffset = value;
                }
            }

            /// <summary>
            /// Reachable only through an ExportRequestBase reference; BuildExportRequest assigns
            /// the injection request's own array here.
            /// </summary>
            double[] ExportRequestBase.Deliveries
            {
                get
                {
                    return this.deliveries;
                }
                set
                {
                    this.deliveries = value;
                }
            }

            public string logPath
            {
                get
                {
                    return this.path;
                }
                set
                {
                    this.path = value;
                }
            }

            public char ISACode
            {
                get
                {
                    return this.isaCode;
                }
                set
                {
                    this.isaCode = value;
                }
            }
        }

        public enum GradMethods
        {
            Legacy = 0,
            OEMVDO = 1
        }

        /// <summary>
        /// Holds one holder per published output; the constructor creates every holder, and Reset,
        /// CopyFrom and GenerateCode only change their Value and Unit.
        /// </summary>
        public struct OutputFields
        {
            public ValueHolder<string> Code;
            public ValueHolder<string> ExtendedCode;
            public ValueHolder<string> Remark;
            public ValueHolder<double> Value1;
            public ValueHolder<double> Value2;
            public ValueHolder<double> Value3;
            public ValueHolder<double> Value4;
            public ValueHolder<double> Value5;
            public ValueHolder<double> Value6;
        }
    }
}
