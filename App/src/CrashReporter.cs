/*
 * Loads a set of reporting and per-step-type trace switches from a settings file, uses them to
 * decide which messages go to an uploader sink, and saves them back when the process exits. The
 * static constructor creates the message queue, registers OnExit and calls TryInitialize, so the
 * switches are loaded before any logging call runs. LogEvent sends one line straight to the sink,
 * but only for step types whose switch is set. QueueMessage puts lines on the shared queue, and a
 * background task started by OpenSink drains that queue into the same sink. On exit, OnExit writes
 * the switches back, closes the queue for adding and waits for the drain task.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Globalization;
using System.Collections.Concurrent;

namespace App {
    public static class CrashReporter {

        /// <summary>
        /// Read and written under the same settings key as the bool switches below, so the value
        /// round-trips through TryInitialize and WriteReport.
        /// </summary>
        static Label2 reportInterval;
        /// <summary>
        /// When set, LogEvent and QueueMessage return at once without opening the sink.
        /// </summary>
        static bool reportingDisabled;
        static bool traceSlotController;
        static bool traceDocumentEditor;
        static bool extraFlag1;
        static bool tracePageSource;
        static bool traceDocumentModel;
        static bool traceChannelClient;
        static bool traceEmissionsTest;
        static bool traceSheet;
        static bool traceWorkflowRunner;
        static bool tracePageGrid;
        static bool traceProcessingNode;
        static bool traceScriptSession;
        static bool tracePageStateProvider;
        static bool extraFlag2;
        static bool traceDocumentSession;
        static bool extraFlag3;
        static bool extraFlag4;
        static bool extraFlag5;
        /// <summary>
        /// Created lazily by OpenSink and shared by LogEvent, QueueMessage and DrainQueue; it is
        /// replaced whenever a caller finds it null or disconnected.
        /// </summary>
        static Uploader uploader = null;
        /// <summary>
        /// Holds the description of the last exception raised while opening the sink; nothing in
        /// this class reads it back.
        /// </summary>
        static string lastError = null;
        /// <summary>
        /// Set by each successful OpenSink; OnExit waits only on the task stored last.
        /// </summary>
        static Task drainTask = null;
        static BlockingCollection<string> queue;

        /// <summary>
        /// The order matters: the queue must exist before OnExit can close it, and the switches are
        /// loaded before any caller can log.
        /// </summary>
        static CrashReporter() {
            queue = Holder1272.Create();
            ExitHook.Register(new EventHandler(OnExit));
            TryInitialize();
        }

        /// <summary>
        /// Returns the value of its last flag lookup only when the profile loads and matches. If it
        /// does not load, the starting value is returned and no dialog appears. If it loads but
        /// does not match, a dialog naming the config path is shown instead. Any exception shows a
        /// dialog with the exception description.
        /// </summary>
        public static bool TryInitialize() {
            // The culture saved here is restored in the finally block, so the profile-specific
            // culture set below lasts only while the file is read.
            CultureInfo prevCulture = SingletonHolder0842.Get(InstanceHolder023.Get());
            var result = ResourceLookup.GetFlag(47976) != 0;
            try {
                var reader = new SettingsFile(HostInfo2.ConfigPath, FileAccessMode.Read);
                var profile = new ProfileRecord();
                if (profile.Load(reader)) {
                    SingletonHolder1212.Set(InstanceHolder023.Get(), SingletonHolder029.Create(ProfileRecord.CultureFor(profile.Language)));
                    if (profile.Matches(StringTable.GetString(12531), StringTable.GetString(39158))) {
                        // Each read passes its settings key and a default from ResourceLookup, so
                        // a missing key yields that default rather than keeping the field's
                        // earlier value.
                        reportInterval = reader.Read<Label2>(StringTable.GetString(39183), new Label2(ResourceLookup.GetValue(47980), (Label2.TokenKind)ResourceLookup.GetFlag(47988)));
                        reportingDisabled = reader.Read<bool>(StringTable.GetString(39200), ResourceLookup.GetFlag(47992) != 0);
                        traceSlotController = reader.Read<bool>(StringTable.GetString(39235), ResourceLookup.GetFlag(47996) != 0);
                        traceDocumentEditor = reader.Read<bool>(StringTable.GetString(39250), ResourceLookup.GetFlag(48000) != 0);
                        extraFlag1 = reader.Read<bool>(StringTable.GetString(39273), ResourceLookup.GetFlag(48004) != 0);
                        tracePageSource = reader.Read<bool>(StringTable.GetString(39304), ResourceLookup.GetFlag(48008) != 0);
                        traceDocumentModel = reader.Read<bool>(StringTable.GetString(39329), ResourceLookup.GetFlag(48012) != 0);
                        traceChannelClient = reader.Read<bool>(StringTable.GetString(39358), ResourceLookup.GetFlag(48016) != 0);
                        traceEmissionsTest = reader.Read<bool>(StringTable.GetString(39381), ResourceLookup.GetFlag(48020) != 0);
                        traceSheet = reader.Read<bool>(StringTable.GetString(39414), ResourceLookup.GetFlag(48024) != 0);
                        traceWorkflowRunner = reader.Read<bool>(StringTable.GetString(39429), ResourceLookup.GetFlag(48028) != 0);
                        tracePageGrid = reader.Read<bool>(StringTable.GetString(39442), ResourceLookup.GetFlag(48032) != 0);
                        traceProcessingNode = reader.Read<bool>(StringTable.GetString(39457), ResourceLookup.GetFlag(48036) != 0);
                        traceScriptSession = reader.Read<bool>(StringTable.GetString(39470), ResourceLookup.GetFlag(48040) != 0);
                        tracePageStateProvider = reader.Read<bool>(StringTable.GetString(39483), ResourceLookup.GetFlag(48044) != 0);
                        extraFlag2 = reader.Read<bool>(StringTable.GetString(39500), ResourceLookup.GetFlag(48048) != 0);
                        traceDocumentSession = reader.Read<bool>(StringTable.GetString(39527), ResourceLookup.GetFlag(48052) != 0);
                        extraFlag3 = reader.Read<bool>(StringTable.GetString(39558), ResourceLookup.GetFlag(48056) != 0);
                        extraFlag4 = reader.Read<bool>(StringTable.GetString(39581), ResourceLookup.GetFlag(48060) != 0);
                        extraFlag5 = reader.Read<bool>(StringTable.GetString(39602), ResourceLookup.GetFlag(48064) != 0);
                        // Reached only after every switch has been read without an exception.
                        result = ResourceLookup.GetFlag(48068) != 0;
                    } else {
                        // The profile loaded but failed the Matches check, so the switches keep
                        // their current values and the user sees the config path.
                        var report = new ConfirmDialog(
                            Converter2.Localize(StringTable.GetString(39627)),
                            Holder1302.Concat(Converter2.Localize(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.ConfigPath),
                            null,
                            (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48072),
                            (ConfirmDialog.Category)ResourceLookup.GetFlag(48076));
                        InstanceHolder011.Prepare(report);
                        SingletonHolder0522.Show(report);
                    }
                }
            } catch (Exception ex) {
                var report = new ConfirmDialog(
                    StaticHolder19.Describe(ex),
                    Holder1302.Concat(Converter2.Localize(StringTable.GetString(34133)), StringTable.GetString(5981), HostInfo2.ConfigPath),
                    null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48080),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(48084));
                InstanceHolder011.Prepare(report);
                SingletonHolder0522.Show(report);
            } finally {
                SingletonHolder1212.Set(InstanceHolder023.Get(), prevCulture);
            }
            return result;
        }

        /// <summary>
        /// If the Uploader constructor throws, connected keeps its starting flag value and the
        /// error text goes to lastError. Otherwise the result is the sink's IsConnected, and a
        /// drain task is started only when that is true.
        /// </summary>
        static bool OpenSink() {
            var connected = ResourceLookup.GetFlag(48116) != 0;
            try {
                uploader = new Uploader(HostInfo2.TracePath);
                connected = ((ILogSink)uploader).IsConnected;

                if (connected) {
                    // Each successful call starts a new DrainQueue task and overwrites drainTask
                    // with it.
                    drainTask = InstanceHolder020.StartNew(InstanceHolder140.Get(), DrainQueue, (TaskCreationOptions)ResourceLookup.GetFlag(48120));
                }
            } catch (Exception ex) {
                lastError = StaticHolder19.Describe(ex);
            }
            return connected;
        }

        /// <summary>
        /// The first matching type test decides, so a step whose type derives from two listed types
        /// gets the flag of the earlier test. Step types not listed fall through to a flag lookup.
        /// </summary>
        static bool IsTraced(TestStep step) {
            if (step is SlotController) {
                return traceSlotController;
            } else if (step is DocumentEditor) {
                return traceDocumentEditor;
            } else if (step is PageSource) {
                return tracePageSource;
            } else if (step is DocumentModel) {
                return traceDocumentModel;
            } else if (step is ChannelClient) {
                return traceChannelClient;
            } else if (step is EmissionsTest) {
                return traceEmissionsTest;
            } else if (step is Sheet) {
                return traceSheet;
            } else if (step is WorkflowRunner) {
                return traceWorkflowRunner;
            } else if (step is PageGrid) {
                return tracePageGrid;
            } else if (step is ProcessingNode) {
                return traceProcessingNode;
            } else if (step is ScriptSession) {
                return traceScriptSession;
            } else if (step is PageStateProvider) {
                return tracePageStateProvider;
            } else if (step is DocumentSession) {
                return traceDocumentSession;
            }
            return ResourceLookup.GetFlag(48124) != 0;
        }

        /// <summary>
        /// Sends on the caller's thread, bypassing the queue. The message is dropped when reporting
        /// is disabled, when the step type is not traced, or when the sink cannot be reopened.
        /// </summary>
        public static void LogEvent(TestStep step, string message) {
            if (!reportingDisabled) {
                if (IsTraced(step)) {
                    // Reconnects on demand, so a dropped connection is retried on the next traced
                    // event.
                    if (uploader == null || !((ILogSink)uploader).IsConnected) {
                        if (!OpenSink()) {
                            return;
                        }
                    }
                    ((ILogSink)uploader).Send(Holder1302.Concat(InstanceHolder0502.Format(step.Id), StringTable.GetString(12395), message));
                    return;
                }
            }
        }

        /// <summary>
        /// Unlike LogEvent, this applies no per-step-type filter; only reportingDisabled and the
        /// connection state decide whether the message is kept.
        /// </summary>
        public static void QueueMessage(string source, string message) {
            if (!reportingDisabled) {
                if (uploader == null || !((ILogSink)uploader).IsConnected) {
                    if (!OpenSink()) {
                        return;
                    }
                }
                // Checked again after a possible OpenSink, because OpenSink can return its
                // starting flag when the Uploader constructor throws, leaving the sink not
                // connected.
                if (((ILogSink)uploader).IsConnected) {
                    // Builds the queued line as a fixed prefix, the source, a fixed separator and
                    // the message.
                    Holder0832.Add(queue, Holder0082.Concat(StringTable.GetString(39701), source, StringTable.GetString(39704), message));
                }
            }
        }

        /// <summary>
        /// Runs on the task started by OpenSink and sends each item it receives from queue through
        /// the current uploader.
        /// </summary>
        static void DrainQueue() {
            foreach (var item in QueueReader.Consume(queue)) {
                ((ILogSink)uploader).Send(item);
            }
        }

        /// <summary>
        /// WriteReport runs first, so the switches are saved even if closing the queue or waiting
        /// on drainTask throws. Every exception is swallowed, so a failure here does not disturb
        /// the exit handling.
        /// </summary>
        static void OnExit(object sender, EventArgs e) {
            try {
                WriteReport();
                Holder056.CompleteAdding(queue);
                InstanceHolder1052.Wait(drainTask);
            } catch { }
        }

        /// <summary>
        /// Writes every switch under the same key TryInitialize reads it from, so values saved here
        /// are loaded on the next start. On failure, a dialog shows the exception and the config
        /// path.
        /// </summary>
        public static void WriteReport() {
            var prevCulture = SingletonHolder0842.Get(InstanceHolder023.Get());
            // A culture built from a fixed string is used while writing, so the saved text does
            // not depend on the user's current culture; the finally block restores the previous
            // one.
            SingletonHolder1212.Set(InstanceHolder023.Get(), SingletonHolder029.Create(StringTable.GetString(38457)));
            try {
                // This flag value serves as the base attributes when the file does not exist yet.
                // Otherwise the file's current attributes are kept and replaced by a temporary
                // value before the file is opened for writing.
                var fatr = (FileAttributes)ResourceLookup.GetFlag(48088);
                if (SingletonHolder0892.Exists(HostInfo2.ConfigPath)) {
                    fatr = SingletonHolder0812.GetAttributes(HostInfo2.ConfigPath);
                    SingletonHolder0762.SetAttributes(HostInfo2.ConfigPath, (FileAttributes)ResourceLookup.GetFlag(48092));
                }
                ISettingsWriter settings = new SettingsFile(HostInfo2.ConfigPath, FileAccessMode.Write);
                settings.SelectSection(StringTable.GetString(39652));
                settings.Overwrite = ResourceLookup.GetFlag(48096) != 0;
                // Name and Address get the same two strings that TryInitialize passes to
                // profile.Matches.
                var profile = new ProfileRecord {
                    Name = StringTable.GetString(12531)
                };
                profile.Address = StringTable.GetString(39158);
                settings.Write(StringTable.GetString(39183), reportInterval.Format(StringTable.GetString(39667)));
                // ToText takes the field by ref; each switch is written as text.
                settings.Write(StringTable.GetString(39200), InstanceHolder107.ToText(ref reportingDisabled));
                settings.Write(StringTable.GetString(39235), InstanceHolder107.ToText(ref traceSlotController));
                settings.Write(StringTable.GetString(39250), InstanceHolder107.ToText(ref traceDocumentEditor));
                settings.Write(StringTable.GetString(39273), InstanceHolder107.ToText(ref extraFlag1));
                settings.Write(StringTable.GetString(39304), InstanceHolder107.ToText(ref tracePageSource));
                settings.Write(StringTable.GetString(39329), InstanceHolder107.ToText(ref traceDocumentModel));
                settings.Write(StringTable.GetString(39358), InstanceHolder107.ToText(ref traceChannelClient));
                settings.Write(StringTable.GetString(39381), InstanceHolder107.ToText(ref traceEmissionsTest));
                settings.Write(StringTable.GetString(39414), InstanceHolder107.ToText(ref traceSheet));
                settings.Write(StringTable.GetString(39429), InstanceHolder107.ToText(ref traceWorkflowRunner));
                settings.Write(StringTable.GetString(39442), InstanceHolder107.ToText(ref tracePageGrid));
                settings.Write(StringTable.GetString(39457), InstanceHolder107.ToText(ref traceProcessingNode));
                settings.Write(StringTable.GetString(39470), InstanceHolder107.ToText(ref traceScriptSession));
                settings.Write(StringTable.GetString(39483), InstanceHolder107.ToText(ref tracePageStateProvider));
                settings.Write(StringTable.GetString(39500), InstanceHolder107.ToText(ref extraFlag2));
                settings.Write(StringTable.GetString(39527), InstanceHolder107.ToText(ref traceDocumentSession));
                settings.Write(StringTable.GetString(39558), InstanceHolder107.ToText(ref extraFlag3));
                settings.Write(StringTable.GetString(39581), InstanceHolder107.ToText(ref extraFlag4));
                settings.Write(StringTable.GetString(39602), InstanceHolder107.ToText(ref extraFlag5));
                // The profile is saved after the switch entries and before Commit.
                profile.Save(settings);
                settings.Commit();
                // Restores the attributes saved earlier, ORed with two more flag values, after the
                // commit.
                SingletonHolder0762.SetAttributes(HostInfo2.ConfigPath, fatr | (FileAttributes)(ResourceLookup.GetFlag(48100) | ResourceLookup.GetFlag(48104)));
            } catch (Exception ex) {
                var report = new ConfirmDialog(
                    StaticHolder19.Describe(ex),
                    Holder1302.Concat(Converter2.Localize(StringTable.GetString(39674)), StringTable.GetString(5981), HostInfo2.ConfigPath),
                    null,
                    (ConfirmDialog.DialogButtons)ResourceLookup.GetFlag(48108),
                    (ConfirmDialog.Category)ResourceLookup.GetFlag(48112));
                InstanceHolder011.Prepare(report);
                SingletonHolder0522.Show(report);
            } finally {
                SingletonHolder1212.Set(InstanceHolder023.Get(), prevCulture);
            }
        }
    }
}
