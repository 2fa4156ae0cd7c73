using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using AxWMPLib;
using CyviRel180.TestPlanA262;
using Microsoft.Win32;
using Torvomex.Library.CodeGen;
using Timer = System.Timers.Timer;

namespace App
{
    internal static class ActionDispatcher { internal static void Invoke(ProcessingNode.ActionHandler d) => d.Invoke(); }
    internal static class ActivityCheck { internal static bool Invoke(CalibrationController c) => c.AbortCal; }
    internal static class AddImages { internal static Image[] Frames => new Image[0]; }
    internal static class AnchorFactory { internal static Accumulator GetDefault() => default; }
    internal static class ArgbColor { internal static Color FromValue(uint argb) => Color.FromArgb((int)argb); }
    internal static class ArgumentList { internal static string Invoke(params string[] parts) => string.Concat(parts); internal static string Call(params string[] parts) => Invoke(parts); internal static string Format(params string[] parts) => Invoke(parts); }
    internal static class AutoScaleModeSetter
    {
        internal static void Invoke(ContainerControl c, AutoScaleMode mode) => c.AutoScaleMode = mode;
        internal static void Call(ContainerControl c, AutoScaleMode mode) => Invoke(c, mode);
        internal static void Run(ContainerControl c, AutoScaleMode mode) => Invoke(c, mode);
    }
    internal static class AutoSizeSetter
    {
        internal static void Invoke(Control c, bool autoSize) => c.AutoSize = autoSize;
        internal static void Apply(Control c, bool autoSize) => Invoke(c, autoSize);
    }
    internal static class BackgroundImageSetter { internal static void Invoke(Control c, Image image) => c.BackgroundImage = image; internal static void Apply(Control c, Image image) => Invoke(c, image); internal static void Invoke(Control c, Color color) => c.BackColor = color; }
    internal static class BackgroundLayout
    {
        internal static void Invoke(Control c, ImageLayout layout) => c.BackgroundImageLayout = layout;
        internal static void Apply(Control c, ImageLayout layout) => Invoke(c, layout);
    }
    internal static class BackKey { internal static Image[] Value => new Image[0]; }
    internal sealed class BindingFieldStyle { internal static readonly BindingFieldStyle Instance = new BindingFieldStyle(); }
    internal static class BitmapFactory { internal static Bitmap Create(Image image) => new Bitmap(image); }
    internal static class BoolEquality { internal static bool Call(bool b) => b.Equals(true); }
    internal static class BorderColorSetter { internal static void Invoke(FlatButtonAppearance a, Color color) => a.BorderColor = color; }
    internal static class BorderSizeSetter { internal static void Invoke(FlatButtonAppearance a, int size) => a.BorderSize = size; }
    internal static class BorderStyleSetter
    {
        internal static void Invoke(TextBoxBase box, BorderStyle style) => box.BorderStyle = style;
        internal static void Apply(TextBoxBase box, BorderStyle style) => Invoke(box, style);
    }
    internal static class Bounds { internal static ItemCache<CacheKey> GetInstance() => ControlHost.GetInstance().CurrentLimits; internal static ItemCache<CacheKey> GetValue() => GetInstance(); }
    internal static class BrushSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class ButtonImages { internal static Image[] Images => new Image[0]; }
    internal static class CacheService
    {
        internal static void Refresh()
        {
            CachedPdfRenderer.GetInstance().DataPath = Licensing.DataPath;
            CachedPdfRenderer.GetInstance().QueueCleanup();
        }
        internal static void Clear() => Refresh();
    }
    internal static class CausesValidationSetter
    {
        internal static void Apply(Control c, bool causesValidation) => c.CausesValidation = causesValidation;
    }
    internal sealed class ChangeFieldStyle { internal static readonly ChangeFieldStyle Instance = new ChangeFieldStyle(); }
    internal static class ChildIndexSetter { internal static void Invoke(Control.ControlCollection controls, Control c, int index) => controls.SetChildIndex(c, index); }
    internal static class ChoiceAccessor { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class ChoiceChangedInvoker { internal static void Apply(QuestionForm.ChoiceGroup.ChoiceChangedHandler handler, object sender, QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => handler(sender, e); }
    internal static class ChoicesDescriptor { internal static object Instance { get; } = new object(); }
    internal static class ClientPointHolder { internal static Point Invoke(Control c, Point p) => c.PointToClient(p); internal static Point Get(Control c, Point p) => Invoke(c, p); }
    internal static class CloseHolder { internal static void Call(RegistryKey key) => key.Close(); }
    internal static class CodeCharGetter { internal static char Invoke(RequestBase r) => r.ISACode; }
    internal static class CodeDescriptor { internal static object Instance { get; } = new object(); }
    internal static class CommandKeys
    {
        internal static Image[] Images { get; } = new Image[0];
        internal static Image[] Key => Images;
    }
    internal static class ComponentDisposer
    {
        internal static void Invoke(IContainer components) => components.Dispose();
        internal static void Apply(IContainer components) => Invoke(components);
        internal static void Dispose(IContainer components) => Invoke(components);
    }
    internal static class ContainerFactory
    {
        internal static Container Invoke() => new Container();
    }
    internal static class ContentMode { internal static object Instance { get; } = new object(); internal static object Default => Instance; }
    internal static class ControlKeyCheck { internal static bool Invoke(KeyEventArgs e) => e.Control; }
    internal static class Converter { internal static string Invoke(ref float value) => value.ToString(); internal static string ToText(ref float value) => Invoke(ref value); internal static string Convert(ref float value) => Invoke(ref value); }
    internal static class CountReader { internal static int Invoke(ICollection<int> keys) => keys.Count; }
    internal static class CursorPositionHolder { internal static Point Get() => Cursor.Position; }
    internal static class DateFormatter { internal static string Invoke(ref DateTime d) => d.ToShortDateString(); internal static string Call(ref DateTime d) => Invoke(ref d); internal static string Get(ref DateTime d) => Invoke(ref d); }
    internal static class DateParser { internal static DateTime Invoke(string text, string format, CultureInfo culture) => DateTime.ParseExact(text, format, culture); }
    internal static class DateReader { internal static DateTime Invoke(ref DateTime date) => date.Date; }
    internal static class DefaultRanges { internal static ItemCache<ChangeNotice> SecondaryRange => ControlHost.GetInstance().PressureRange; }
    internal static class DefaultTextHolder { internal static string Invoke() => string.Empty; }
    internal static class DeleteImages { internal static Image[] Frames => new Image[0]; }
    internal static class DirectoryChecker { internal static bool Invoke(string path) => Directory.Exists(path); }
    internal static class DirectoryFactory { internal static DirectoryInfo Invoke(string path) => Directory.CreateDirectory(path); }
    internal static class DiscardKeys { internal static Image[] Images { get; } = new Image[0]; }
    internal static class EdgeSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class EnableHolder { internal static void Execute(Timer timer, bool enabled) => timer.Enabled = enabled; }
    internal static class EndDateDescriptor { internal static object Instance { get; } = new object(); }
    internal static class EntrySelector { internal static ChangeNotice Select(IEnumerable<ChangeNotice> d, int e) => d.ElementAt(e); }
    internal sealed class EnumFieldStyle { internal static readonly EnumFieldStyle Instance = new EnumFieldStyle(); }
    internal static class ErrorInvoker { internal static void Raise(CalibrationController.ErrorHandler h, object sender, EventArgs e) => h(sender, e); }
    internal static class ErrorKeys
    {
        internal static Image[] Images { get; } = new Image[0];
        internal static Image[] Key => Images;
    }
    internal static class EventRegistry { internal static void Register(ChannelClient.CloseHandler d) => d.Invoke(); }
    internal static class ExitHook { internal static void Register(EventHandler handler) => Application.ApplicationExit += handler; }
    internal static class ExitNotifier { internal static void Invoke(EventHandler handler) => Application.ApplicationExit += handler; }
    internal static class ExpectedInjectorCount { internal static uint Call() => AppState.Counter; }
    internal static class ExportKeys { internal static Image[] Images { get; } = new Image[0]; }
    internal static class FileRemover { internal static void Invoke(string path) => File.Delete(path); }
    internal static class FillSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class Focuser { internal static bool Invoke(Control c) => c.Focus(); internal static bool Apply(Control c) => Invoke(c); }
    internal static class FontFactory
    {
        internal static Font Invoke(string family, float size, FontStyle style, GraphicsUnit unit, byte charSet) => new Font(family, size, style, unit, charSet);
        internal static Font Call(string family, float size, FontStyle style, GraphicsUnit unit, byte charSet) => Invoke(family, size, style, unit, charSet);
        internal static Font Run(string family, float size, FontStyle style, GraphicsUnit unit, byte charSet) => Invoke(family, size, style, unit, charSet);
    }
    internal static class FontSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class FooterImages { internal static Image Footer => new Bitmap(1, 1); }
    internal static class Formatter { internal static string Invoke(string a, string b) => string.Concat(a, b); internal static string Call(string a, string b) => Invoke(a, b); internal static string Format(string a, string b) => Invoke(a, b); internal static string Resolve(string a, string b) => Invoke(a, b); }
    internal static class Formatter2 { internal static string Format(ref int value, string format) => value.ToString(format); internal static string ToText(ref int value, string format) => Format(ref value, format); }
    internal static class FormattingEnabledSetter { internal static void Apply(ListControl c, bool value) => c.FormattingEnabled = value; }
    internal static class ForwardKeys { internal static Image[] Key => new Image[0]; }
    internal static class GaugeDescriptor { internal static object Instance { get; } = new object(); }
    internal static class GaugeImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class GlowSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class Hardware
    {
        internal static class PrimarySensor { internal static bool Present => ControlHost.GetInstance().IsPrimaryReady(); }
        internal static class SecondarySensor { internal static bool Present => ControlHost.GetInstance().IsSecondaryReady(); }
    }
    internal static class HeaderImages
    {
        internal static Image LeftImage { get; } = new Bitmap(1, 1);
        internal static Image Logo { get; } = new Bitmap(1, 1);
        internal static Image RightImage { get; } = new Bitmap(1, 1);
        internal static Image Title { get; } = new Bitmap(1, 1);
    }
    internal static class HideSelectionSetter { internal static void Apply(ListView list, bool hide) => list.HideSelection = hide; }
    internal static class HintKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class Holder0019 { internal static Anchor Invoke() => FlowSettings.DrainThreshold; }
    internal static class Holder0024 { internal static void Invoke(Label2 value) => FlowSettings.MaximumDrainTime = value; }
    internal static class Holder0032 { internal static Dimension GetDefault() => default; }
    internal static class Holder0033 { internal static Anchor Invoke() => FlowSettings.RefillThreshold; }
    internal static class Holder004 { internal static void Invoke(bool b) => Application.SetCompatibleTextRenderingDefault(b); }
    internal static class Holder0066 { internal static Label2 Invoke() => FlowSettings.MinimumDrainTime; }
    internal static class Holder0072 { internal static object Invoke() => new Bitmap(1, 1); }
    internal static class Holder0075 { internal static Label2 Invoke() => FlowSettings.MaximumDrainTime; }
    internal static class Holder0082 { internal static string Invoke(string a, string b, string c, string d) => string.Concat(a, b, c, d); internal static string Concat(string a, string b, string c, string d) => Invoke(a, b, c, d); }
    internal static class Holder0102 { internal static string Invoke(ref DateTime d, string format) => d.ToString(format); }
    internal static class Holder011 { internal static void Call<T>(List<T> list) => list.Clear(); }
    internal static class Holder0112 { internal static double Invoke(double[,] table, int row, int column) => table[row, column]; }
    internal static class Holder012 { internal static void Invoke(double value) => CalibrationStore.Slope = value; }
    internal static class Holder015 { internal static CalibrationController.DeviceKind Invoke(CalibrationController c) => c.CalibrationDevice; }
    internal static class Holder0162 { internal static DateTime Invoke(ref DateTime date, TimeSpan span) => date.Add(span); }
    internal static class Holder0172
    {
        internal static void Invoke(BaseForm2 view, bool disposing) => view.DisposeBase(disposing);
        internal static void Call(BaseForm2 view, bool disposing) => Invoke(view, disposing);
        internal static void Run(BaseForm2 view, bool disposing) => Invoke(view, disposing);
    }
    internal static class Holder0182 { internal static void Execute(Timer timer, bool autoReset) => timer.AutoReset = autoReset; }
    internal static class Holder0192 { internal static void Add<T>(List<T> list, T item) => list.Add(item); }
    internal static class Holder020 { internal static bool Run() => ServiceConfig.LogACB3Coms; }
    internal static class Holder0202 { internal static void Run(Delegate d) => d.DynamicInvoke(); }
    internal static class Holder021
    {
        internal static void Invoke(UserControl c, EventHandler handler) => c.Load += handler;
        internal static void Call(UserControl c, EventHandler handler) => Invoke(c, handler);
        internal static void Run(UserControl c, EventHandler handler) => Invoke(c, handler);
    }
    internal static class Holder022 { internal static void Invoke(double[,] table, int row, int column, double value) => table[row, column] = value; }
    internal static class Holder023 { internal static void Invoke() => Application.EnableVisualStyles(); }
    internal static class Holder0312 { internal static void Invoke(CalibrationController c, double value) => c.LowerValue = value; }
    internal static class Holder033 { internal static void Release(DocumentModel.ActionCallback d) => d.Invoke(); internal static void Apply(DocumentModel.ActionCallback d) => Release(d); }
    internal static class Holder0332 { internal static FlatButtonAppearance Invoke(ButtonBase b) => b.FlatAppearance; }
    internal static class Holder0352 { internal static Screen Call() => Screen.PrimaryScreen; }
    internal static class Holder036 { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class Holder0372 { internal static string Call() => Licensing.InfoText7; }
    internal static class Holder0382
    {
        internal static void Invoke(PictureBox box, Image image) => box.ErrorImage = image;
    }
    internal static class Holder0392 { internal static int Count<T>(List<T> list) => list.Count; internal static int Call<T>(List<T> list) => Count(list); internal static int GetCount<T>(List<T> list) => Count(list); }
    internal static class Holder0402 { internal static void Invoke(WmpControls controls) => controls.play(); }
    internal static class Holder041 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class Holder0432 { internal static void Invoke(ref Point p, int x, int y) => p = new Point(x, y); }
    internal static class Holder044 { internal static bool Call<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => table.ContainsKey(key); internal static bool Execute<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => Call(table, key); }
    internal static class Holder0452 { internal static string Call() => Licensing.InfoText1; }
    internal static class Holder046 { internal static int Apply<T>(IList<T> list) => list.Count; internal static int Call<T>(IList<T> list) => Apply(list); internal static int Execute<T>(IList<T> list) => Apply(list); }
    internal static class Holder047 { internal static string Apply(AxWindowsMediaPlayer player) => player.URL; }
    internal static class Holder0502 { internal static void Invoke(Label2 value) => FlowSettings.AveragingPeriod = value; }
    internal static class Holder051
    {
        internal static double Invoke(object value) => Convert.ToDouble(value);
        internal static double Call(object value) => Invoke(value);
        internal static double Resolve(object value) => Invoke(value);
        internal static double Run(object value) => Invoke(value);
        internal static double ToValue(object value) => Invoke(value);
    }
    internal static class Holder0512
    {
        internal static PictureBox Invoke() => new PictureBox();
        internal static PictureBox Call() => Invoke();
        internal static PictureBox Run() => Invoke();
    }
    internal static class Holder052 { internal static bool Apply(Control.ControlCollection controls, Control c) => controls.Contains(c); }
    internal static class Holder0522 { internal static Label2 Run() => ServiceConfig.ServicePeriod; internal static Label2 Create() => Run(); }
    internal static class Holder055 { internal static void Invoke(RequestBase r, double value) => r.machineDeliveryOffset = value; }
    internal static class Holder0552 { internal static void Invoke(PressureSignal signal, ChangeNotice demand) => signal.RailPressureDemand = demand; }
    internal static class Holder056 { internal static void CompleteAdding(BlockingCollection<string> queue) => queue.CompleteAdding(); }
    internal static class Holder0562
    {
        internal static void Apply(Control c, ContextMenuStrip menu) => c.ContextMenuStrip = menu;
    }
    internal static class Holder0592 { internal static void Invoke(ExportRequestBase r, bool value) => r.useOffsetDelivery = value; }
    internal static class Holder0602 { internal static bool Invoke(KeyEventArgs e) => e.Handled; }
    internal static class Holder063 { internal static void Invoke(CodeResult r, int value) => r.Row = value; }
    internal static class Holder0632 { internal static bool Invoke(KeyEventArgs e) => e.Shift; }
    internal static class Holder0642 { internal static string Call() => Licensing.InfoText2; }
    internal static class Holder0652 { internal static string Invoke(string format, object arg) => string.Format(format, arg); internal static string Call(string format, object arg) => Invoke(format, arg); internal static string Combine(string format, object arg) => Invoke(format, arg); internal static string Format(string format, object arg) => Invoke(format, arg); }
    internal static class Holder0662 { internal static Delegate Invoke(Delegate source, Delegate value) => Delegate.Remove(source, value); }
    internal static class Holder069 { internal static double Invoke(double x, double y) => Math.Pow(x, y); }
    internal static class Holder0712
    {
        internal static Label Invoke() => new Label();
        internal static Label Call() => Invoke();
        internal static Label Run() => Invoke();
    }
    internal static class Holder0732 { internal static CacheKey Invoke() => ControlSettings.VCVIncrement; }
    internal static class Holder074 { internal static ItemCache<Label2> Invoke() => ControlHost.GetInstance().TimeRange; }
    internal static class Holder079 { internal static void Invoke(PressureSignal p, int value) => p.ErrorNumber = value; }
    internal static class Holder080 { internal static bool Invoke(EventWaitHandle signal) => signal.Set(); }
    internal static class Holder0802 { internal static CacheKey Invoke() => PumpSettings.VCVCurrentMin; }
    internal static class Holder0812 { internal static string Call(string path) => Path.GetFileNameWithoutExtension(path); }
    internal static class Holder082 { internal static object Raise(Delegate callback) => callback.DynamicInvoke(); }
    internal static class Holder0822 { internal static void Execute(StreamWriter w, string text) => w.WriteLine(text); }
    internal static class Holder083 { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class Holder0832 { internal static void Add(BlockingCollection<string> queue, string item) => queue.Add(item); }
    internal static class Holder0862 { internal static string Invoke(CodeResult r) => r.Remark; }
    internal static class Holder087 { internal static bool Invoke(TestPlanSet set, string v1File, string manDataFile, string v2File) => set.Convert(v1File, manDataFile, v2File); }
    internal static class Holder0892 { internal static void Invoke(CodeResult r, errorEnums value) => r.Error = value; }
    internal static class Holder090 { internal static string Invoke(RequestBase r) => r.logPath; }
    internal static class Holder0912 { internal static void Invoke(string path) => Directory.Delete(path); }
    internal static class Holder092 { internal static void Invoke(object o, ref bool taken) => Monitor.Enter(o, ref taken); internal static void Enter(object o, ref bool taken) => Invoke(o, ref taken); }
    internal static class Holder0922 { internal static void Call(StringBuilder sb) => sb.Clear(); }
    internal static class Holder093
    {
        internal static Image Invoke() => SystemIcons.Warning.ToBitmap();
        internal static Image Call() => Invoke();
        internal static Image Run() => Invoke();
    }
    internal static class Holder0942 { internal static Label2 Run() => ServiceConfig.ElectricalDuration; }
    internal static class Holder0952
    {
        internal static bool Invoke(Control c) => c.InvokeRequired;
        internal static bool Apply(Control c) => Invoke(c);
        internal static bool Run(Control c) => Invoke(c);
    }
    internal static class Holder096 { internal static Image Get() => new Bitmap(1, 1); }
    internal static class Holder099 { internal static void Invoke(ExportRequestBase r, char value) => r.ISACode = value; }
    internal static class Holder1002 { internal static Delegate Invoke(Delegate a, Delegate b) => Delegate.Combine(a, b); }
    internal static class Holder1022 { internal static ItemCache<Label2> Resolve() => ControlHost.GetInstance().TimeRange; }
    internal static class Holder103
    {
        internal static int Apply(ComboBox box) => box.SelectedIndex;
    }
    internal static class Holder104 { internal static string Invoke(Match match) => match.Value; }
    internal static class Holder105 { internal static void Invoke(Bitmap bitmap, Color color) => bitmap.MakeTransparent(color); }
    internal static class Holder1052 { internal static void Invoke(IStepIdentity item, uint value) => item.RunCost = value; }
    internal static class Holder1062 { internal static Regex Call(string pattern, RegexOptions options) => new Regex(pattern, options); }
    internal static class Holder107 { internal static void Invoke(ButtonBase b, FlatStyle style) => b.FlatStyle = style; }
    internal static class Holder108
    {
        internal static void Invoke(Control c, AnchorStyles anchor) => c.Anchor = anchor;
        internal static void Apply(Control c, AnchorStyles anchor) => Invoke(c, anchor);
    }
    internal static class Holder109
    {
        internal static object Invoke(Control c, Delegate method, object[] args) => c.Invoke(method, args);
        internal static object Run(Control c, Delegate method, object[] args) => Invoke(c, method, args);
    }
    internal static class Holder1092 { internal static bool Invoke(KeyEventArgs e) => e.Alt; }
    internal static class Holder1102 { internal static void Invoke(ChannelClient.DataHandler handler, string text) => handler.Invoke(text); }
    internal static class Holder111 { internal static EventArgs Invoke() => EventArgs.Empty; }
    internal static class Holder112
    {
        internal static ComboBox Invoke() => new ComboBox();
    }
    internal static class Holder114 { internal static double Invoke(CalibrationController c) => c.LowerValue; }
    internal static class Holder1142
    {
        internal static void Invoke(AxWMPLib.WmpSettings settings, string mode, bool on) => settings.setMode(mode, on);
        internal static void Apply(AxWMPLib.WmpSettings settings, string mode, bool on) => Invoke(settings, mode, on);
    }
    internal static class Holder115
    {
        internal static void Invoke(PictureBox box, Image image) => box.Image = image;
    }
    internal static class Holder1152 { internal static void Invoke(Anchor value) => FlowSettings.RefillThreshold = value; }
    internal static class Holder117 { internal static bool Invoke(string text, string prefix) => text.StartsWith(prefix); }
    internal static class Holder119
    {
        internal static void Invoke(Control c, Font font) => c.Font = font;
        internal static void Apply(Control c, Font font) => Invoke(c, font);
    }
    internal static class Holder1192 { internal static void Execute(Timer timer) => timer.Stop(); }
    internal static class Holder120 { internal static void Invoke(SessionState2 state, Context context) => state.Context = context; }
    internal static class Holder1202 { internal static void Apply(Control.ControlCollection controls, Control c) => controls.Remove(c); }
    internal static class Holder121 { internal static int Call<T>(List<T> list) => list.Count; }
    internal static class Holder122 { internal static void Execute(TrialTracker.TrialEventHandler handler, object sender, EventArgs e) => handler(sender, e); }
    internal static class Holder123 { internal static Process[] Invoke(string name) => Process.GetProcessesByName(name); }
    internal static class Holder1242 { internal static string Run() => ServiceConfig.IPAddress; }
    internal static class Holder1262 { internal static string Invoke(string format, int i) => string.Format(format, i); }
    internal static class Holder1272 { internal static BlockingCollection<string> Create() => new BlockingCollection<string>(); }
    internal static class Holder1282
    {
        internal static void Invoke(ContainerControl c, SizeF dimensions) => c.AutoScaleDimensions = dimensions;
        internal static void Call(ContainerControl c, SizeF dimensions) => Invoke(c, dimensions);
    }
    internal static class Holder1292 { internal static void Run(IMessageFilter filter) => Application.AddMessageFilter(filter); }
    internal static class Holder130
    {
        internal static void Invoke(Control c, bool enabled) => c.Enabled = enabled;
        internal static void Apply(Control c, bool enabled) => Invoke(c, enabled);
        internal static void Call(Control c, bool enabled) => Invoke(c, enabled);
        internal static void Register(Control c, bool enabled) => Invoke(c, enabled);
        internal static void Run(Control c, bool enabled) => Invoke(c, enabled);
    }
    internal static class Holder1302 { internal static string Invoke(string a, string b, string c) => string.Concat(a, b, c); internal static string Call(string a, string b, string c) => Invoke(a, b, c); internal static string Run(string a, string b, string c) => Invoke(a, b, c); internal static string Concat(string a, string b, string c) => Invoke(a, b, c); internal static string Get(string a, string b, string c) => Invoke(a, b, c); }
    internal static class Holder131
    {
        internal static void Invoke(AxWMPLib.AxWindowsMediaPlayer player, AxHost.State state) => player.OcxState = state;
        internal static void Apply(AxWMPLib.AxWindowsMediaPlayer player, AxHost.State state) => Invoke(player, state);
    }
    internal static class Holder1342 { internal static void Invoke(ExportRequestBase r, List<string> value) => r.injRefList = value; }
    internal static class Holder136 { internal static bool Call(string a, string b) => string.Equals(a, b); }
    internal static class Holder1362 { internal static Exception Create(string message) => new NotSupportedException(message); }
    internal static class Holder1372 { internal static TimeSpan Invoke(ref DateTime since, DateTime now) => now.Subtract(since); }
    internal static class Holder1382 { internal static Accumulator Invoke() => FlowSettings.TubeDiameter; internal static Accumulator GetValue() => Invoke(); }
    internal static class Holder1392 { internal static string Invoke(ref double d) => d.ToString(); internal static string Call(ref double d) => Invoke(ref d); internal static string Format(ref double d) => Invoke(ref d); }
    internal static class Holder140 { internal static string Invoke(ref long value) => value.ToString(); }
    internal static class Holder141 { internal static void Invoke(TestStep step, Context context) => step.Context = context; internal static void Call(TestStep step, Context context) => Invoke(step, context); internal static void Apply(TestStep step, Context context) => Invoke(step, context); internal static void Attach(TestStep step, Context context) => Invoke(step, context); internal static void Get(TestStep step, Context context) => Invoke(step, context); }
    internal static class Holder142 { internal static void Run(IMessageFilter filter) => Application.RemoveMessageFilter(filter); }
    internal static class Holder146 { internal static void Invoke(PageStateProvider.StateCallback d) => d.Invoke(); }
    internal static class IconSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class ImageHolder0680 { internal static object Invoke() => new Bitmap(1, 1); }
    internal static class InitBeginner
    {
        internal static void Invoke(ISupportInitialize c) => c.BeginInit();
        internal static void Apply(ISupportInitialize c) => Invoke(c);
    }
    internal static class InjectorListGetter { internal static List<string> Invoke(RequestBase r) => r.injRefList; }
    internal static class InstanceHolder0012 { internal static void Call(RegistryKey key, string name, string value) => key.SetValue(name, value); }
    internal static class InstanceHolder002 { internal static void Invoke(IDisposable d) => d.Dispose(); }
    internal static class InstanceHolder003 { internal static void Invoke(Control c, Color color) => c.BackColor = color; internal static void Apply(Control c, Color color) => Invoke(c, color); }
    internal static class InstanceHolder0032 { internal static CacheKey Invoke() => ControlSettings.VCVStartValue; }
    internal static class InstanceHolder0052 { internal static double[] Invoke(ExportResult r) => r.Values; }
    internal static class InstanceHolder008 { internal static int Invoke(ExportResult r) => r.Row; }
    internal static class InstanceHolder0082 { internal static int Run() => ServiceConfig.NetPort; }
    internal static class InstanceHolder009 { internal static Color Call(int a, int r, int g, int b) => Color.FromArgb(a, r, g, b); }
    internal static class InstanceHolder010 { internal static void Invoke(KeyPressEventArgs e, bool handled) => e.Handled = handled; }
    internal static class InstanceHolder011 { internal static void Invoke(Control c) => c.BringToFront(); internal static void Call(Control c) => Invoke(c); internal static void Run(Control c) => Invoke(c); internal static void Execute(Control c) => Invoke(c); internal static void Prepare(Control c) => Invoke(c); internal static void Apply(Control c) => Invoke(c); }
    internal static class InstanceHolder0122 { internal static void Invoke(RequestBase r, bool value) => r.useOffsetDelivery = value; }
    internal static class InstanceHolder013 { internal static void Release(ConnectionSession.Callback d) => d.Invoke(); }
    internal static class InstanceHolder0142
    {
        internal static void Invoke(Control c) => c.PerformLayout();
        internal static void Call(Control c) => Invoke(c);
    }
    internal static class InstanceHolder015
    {
        internal static void Apply(Label label, ContentAlignment align) => label.TextAlign = align;
    }
    internal static class InstanceHolder0162 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class InstanceHolder018 { internal static object Resolve() => ControlHost.GetInstance().CurrentItem.Editor; }
    internal static class InstanceHolder020 { internal static Task StartNew(TaskFactory factory, Action action, TaskCreationOptions options) => factory.StartNew(action, options); }
    internal static class InstanceHolder021 { internal static DateTime Invoke(ref DateTime date) => date.Date; }
    internal static class InstanceHolder023
    {
        internal static Thread Invoke() => Thread.CurrentThread;
        internal static Thread Get() => Invoke();
        internal static Thread Run() => Invoke();
    }
    internal static class InstanceHolder025 { internal static void Invoke(WorkflowRunner.ExecuteCallback d) => d.Invoke(); }
    internal static class InstanceHolder028 { internal static bool Call(Process process) => process.Id == Process.GetCurrentProcess().Id; }
    internal static class InstanceHolder0282 { internal static void Run(bool value) => ServiceConfig.LogACB3Coms = value; }
    internal static class InstanceHolder031 { internal static uint GetValue(int value) => Convert.ToUInt32(value); }
    internal static class InstanceHolder0332 { internal static string Invoke(ref int i) => i.ToString(); internal static string Run(ref int i) => Invoke(ref i); internal static string Format(ref int i) => Invoke(ref i); }
    internal static class InstanceHolder034
    {
        internal static void Invoke(PictureBox box, int index) => box.TabIndex = index;
        internal static void Apply(PictureBox box, int index) => Invoke(box, index);
    }
    internal static class InstanceHolder0352
    {
        internal static void Invoke(AxWMPLib.AxWindowsMediaPlayer player, string url) => player.URL = url;
        internal static void Apply(AxWMPLib.AxWindowsMediaPlayer player, string url) => Invoke(player, url);
    }
    internal static class InstanceHolder038
    {
        internal static Color Invoke() => Color.Black;
        internal static Color Call() => Invoke();
        internal static Color Run() => Invoke();
    }
    internal static class InstanceHolder040 { internal static ComparableValue GetDefault() => default; }
    internal static class InstanceHolder0412 { internal static void Invoke(Control.ControlCollection controls, Control c) => controls.Add(c); internal static void Apply(Control.ControlCollection controls, Control c) => Invoke(controls, c); }
    internal static class InstanceHolder042 { internal static void Invoke(ChangeNotice value) => ControlSettings.PressureTol = value; }
    internal static class InstanceHolder0422 { internal static errorEnums Invoke(CodeResult r) => r.Error; }
    internal static class InstanceHolder044 { internal static Dictionary<int, List<PageSource.Charge>> Invoke() => new Dictionary<int, List<PageSource.Charge>>(); }
    internal static class InstanceHolder045 { internal static double Invoke(RequestBase r) => r.machineDeliveryOffset; }
    internal static class InstanceHolder046 { internal static MatchCollection Invoke(Regex regex, string text) => regex.Matches(text); }
    internal static class InstanceHolder0462 { internal static string[] Invoke(string folder, string pattern) => Directory.GetFiles(folder, pattern); }
    internal static class InstanceHolder0472 { internal static ItemCache<Frame> GetInstance() => ControlHost.GetInstance().FrameRange; internal static ItemCache<Frame> Invoke() => GetInstance(); internal static ItemCache<Frame> Create() => GetInstance(); }
    internal static class InstanceHolder049 { internal static void Invoke<T>(List<T> list, T item) => list.Add(item); }
    internal static class InstanceHolder0492 { internal static void Call(TestPlanSet.FeedbackFn feedback, string file, TestPlanSet.FeedbackStatus status) => feedback.Invoke(file, status); }
    internal static class InstanceHolder0502 { internal static string Invoke(object o) => o.ToString(); internal static string Call(object o) => Invoke(o); internal static string ToText(object o) => Invoke(o); internal static string Format(object o) => Invoke(o); }
    internal static class InstanceHolder051 { internal static string Invoke(string a, string b) => Path.Combine(a, b); internal static string Call(string a, string b) => Invoke(a, b); }
    internal static class InstanceHolder053
    {
        internal static ComboBox.ObjectCollection Apply(ComboBox box) => box.Items;
    }
    internal static class InstanceHolder054 { internal static ItemCache<ChangeNotice> GetInstance() => ControlHost.GetInstance().CalibrationPoints; internal static ItemCache<ChangeNotice> Invoke() => GetInstance(); }
    internal static class InstanceHolder055 { internal static string Apply(TestStep step) => step?.Label; }
    internal static class InstanceHolder0552 { internal static void Invoke(object o) => Monitor.Exit(o); internal static void Exit(object o) => Invoke(o); }
    internal static class InstanceHolder057 { internal static string Call() => Licensing.InfoText6; }
    internal static class InstanceHolder0582
    {
        internal static void Invoke(Control c) => c.Hide();
        internal static void Apply(Control c) => Invoke(c);
    }
    internal static class InstanceHolder059 { internal static Binding Get(Control c) => new Binding(nameof(Control.Anchor), c, nameof(Control.Anchor)); }
    internal static class InstanceHolder060 { internal static long Invoke(ref DateTime date) => date.ToBinary(); }
    internal static class InstanceHolder0602
    {
        internal static TextBox Invoke() => new TextBox();
        internal static TextBox Call() => Invoke();
    }
    internal static class InstanceHolder0612 { internal static DateTime Invoke() => DateTime.Now; internal static DateTime Call() => Invoke(); internal static DateTime Get() => Invoke(); }
    internal static class InstanceHolder062 { internal static string Invoke(Control c) => c.Text; }
    internal static class InstanceHolder0622 { internal static TimeSpan Invoke(double days) => TimeSpan.FromDays(days); }
    internal static class InstanceHolder0632 { internal static void Invoke(DocumentEditor.ActionHandler d) => d.Invoke(); internal static void Post(DocumentEditor.ActionHandler d) => Invoke(d); }
    internal static class InstanceHolder0642 { internal static Image Invoke() => new Bitmap(1, 1); internal static Image Get() => Invoke(); }
    internal static class InstanceHolder065 { internal static double GetDefault() => default; }
    internal static class InstanceHolder0652
    {
        internal static void Invoke(AxWMPLib.AxWindowsMediaPlayer player, bool enabled) => player.Enabled = enabled;
        internal static void Apply(AxWMPLib.AxWindowsMediaPlayer player, bool enabled) => Invoke(player, enabled);
    }
    internal static class InstanceHolder0672 { internal static string Invoke(string path) => Path.GetFileName(path); }
    internal static class InstanceHolder068
    {
        internal static Image Call() => new Bitmap(1, 1);
    }
    internal static class InstanceHolder069 { internal static double Invoke() => CalibrationStore.Offset; internal static double GetValue() => Invoke(); }
    internal static class InstanceHolder0712 { internal static bool Invoke(string a, string b) => a == b; internal static bool Call(string a, string b) => Invoke(a, b); internal static bool Run(string a, string b) => Invoke(a, b); internal static bool AreEqual(string a, string b) => Invoke(a, b); }
    internal static class InstanceHolder072 { internal static ChangeNotice Invoke(PressureSignal p) => p.RailPressureDemand; }
    /// <summary>Sets the protected DoubleBuffered of a control.</summary>
    internal static class InstanceHolder073
    {
        internal static void Invoke(Control c, bool on) => typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, on);
        internal static void Apply(Control c, bool on) => Invoke(c, on);
    }
    internal static class InstanceHolder075 { internal static void Execute(int milliseconds) => Thread.Sleep(milliseconds); }
    internal static class InstanceHolder076 { internal static Type Invoke(object o) => o.GetType(); internal static Type Call(object o) => Invoke(o); internal static Type Apply(object o) => Invoke(o); }
    internal static class InstanceHolder0762 { internal static ItemCache<Label2> Resolve() => ControlHost.GetInstance().TimeRange; }
    internal static class InstanceHolder0772 { internal static ItemCache<Label2> Call() => ControlHost.GetInstance().TimeRange; }
    internal static class InstanceHolder079 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class InstanceHolder0802
    {
        internal static void Invoke(Control c, EventHandler handler) => c.VisibleChanged += handler;
        internal static void Attach(Control c, EventHandler handler) => Invoke(c, handler);
        internal static void Call(Control c, EventHandler handler) => Invoke(c, handler);
        internal static void Register(Control c, EventHandler handler) => Invoke(c, handler);
        internal static void Run(Control c, EventHandler handler) => Invoke(c, handler);
    }
    internal static class InstanceHolder083 { internal static void Invoke(RequestBase r, specialFuncEnums value) => r.specialFunction = value; }
    internal static class InstanceHolder0832 { internal static void Invoke(Control c, string text) => c.Text = text; internal static void Apply(Control c, string text) => Invoke(c, text); internal static void SetText(Control c, string text) => Invoke(c, text); }
    internal static class InstanceHolder084 { internal static long Call(uint value) => Convert.ToInt64(value); }
    internal static class InstanceHolder0842 { internal static void Invoke(CalibrationController c, double value) => c.UpperValue = value; }
    internal static class InstanceHolder085 { internal static CacheKey Invoke() => AppConfig.VCVMaxCurrent; internal static CacheKey GetValue() => Invoke(); }
    internal static class InstanceHolder086 { internal static Point Invoke(Control c) => c.Location; }
    internal static class InstanceHolder088 { internal static void Invoke(WmpControls controls) => controls.stop(); }
    internal static class InstanceHolder090 { internal static int Run() => ServiceConfig.RollingAvDeliveryPoints; }
    internal static class InstanceHolder0902
    {
        internal static void DisposeBase(BaseForm page, bool disposing) => page.DisposeBase(disposing);
        internal static void Call(BaseForm page, bool disposing) => DisposeBase(page, disposing);
        internal static void Invoke(BaseForm page, bool disposing) => DisposeBase(page, disposing);
        internal static void Run(BaseForm page, bool disposing) => DisposeBase(page, disposing);
    }
    internal static class InstanceHolder091 { internal static void Run(string value) => ServiceConfig.IPAddress = value; }
    internal static class InstanceHolder0922 { internal static void Invoke(WmpSettings settings, bool autoStart) => settings.autoStart = autoStart; }
    internal static class InstanceHolder094 { internal static Control.ControlCollection Invoke(Control c) => c.Controls; internal static Control.ControlCollection Apply(Control c) => Invoke(c); internal static Control.ControlCollection Run(Control c) => Invoke(c); internal static Control.ControlCollection Call(Control c) => Invoke(c); internal static Control.ControlCollection Get(Control c) => Invoke(c); }
    internal static class InstanceHolder099 { internal static void Invoke(Label2 value) => FlowSettings.MinimumDrainTime = value; }
    internal static class InstanceHolder0992 { internal static double Invoke(double value, int digits) => Math.Round(value, digits); }
    internal static class InstanceHolder100 { internal static string Format(ref uint value, string format) => value.ToString(format); }
    internal static class InstanceHolder1002 { internal static void Invoke(Control c, Color color) => c.ForeColor = color; internal static void Apply(Control c, Color color) => Invoke(c, color); internal static void SetColor(Control c, Color color) => Invoke(c, color); }
    internal static class InstanceHolder1012 { internal static Binding Get(Control c) => new Binding(nameof(Control.Size), c, nameof(Control.Size)); }
    internal static class InstanceHolder1032 { internal static Mutex Invoke(bool initiallyOwned, string name, ref bool createdNew) => new Mutex(initiallyOwned, name, out createdNew); }
    internal static class InstanceHolder105 { internal static object Raise(Delegate callback) => callback.DynamicInvoke(); internal static object Update(Delegate callback) => Raise(callback); }
    internal static class InstanceHolder1052 { internal static void Wait(Task task) => task.Wait(); }
    internal static class InstanceHolder106 { internal static string Call() => Licensing.InfoText5; }
    internal static class InstanceHolder1062 { internal static string Call() => Licensing.LicenseName; }
    internal static class InstanceHolder107 { internal static string Invoke(ref bool b) => b.ToString(); internal static string Run(ref bool b) => Invoke(ref b); internal static string ToText(ref bool b) => Invoke(ref b); }
    internal static class InstanceHolder109
    {
        internal static void Invoke(PictureBox box, Image image) => box.Image = image;
        internal static void Apply(PictureBox box, Image image) => Invoke(box, image);
    }
    internal static class InstanceHolder110 { internal static string Format(string format, params object[] args) => string.Format(format, args); internal static string Invoke(string format, params object[] args) => Format(format, args); }
    internal static class InstanceHolder1102 { internal static void Invoke(CalibrationController c, bool value) => c.AbortCal = value; }
    internal static class InstanceHolder114
    {
        internal static void Apply(ComboBox box, EventHandler handler) => box.SelectedIndexChanged += handler;
    }
    internal static class InstanceHolder115
    {
        internal static Color Invoke() => Color.Transparent;
        internal static Color Call() => Invoke();
        internal static Color Run() => Invoke();
    }
    internal static class InstanceHolder1152 { internal static void Invoke(double value) => CalibrationStore.Offset = value; }
    internal static class InstanceHolder116 { internal static void Invoke(ref Point p, int y) => p.Y = y; }
    internal static class InstanceHolder117 { internal static string Get(ref System.DateTime d) => d.ToShortTimeString(); }
    internal static class InstanceHolder119 { internal static bool Invoke(TestStep step) => step.IsEnabled; internal static bool Call(TestStep step) => Invoke(step); }
    internal static class InstanceHolder1192 { internal static bool Invoke(string a, string b) => a != b; internal static bool Call(string a, string b) => Invoke(a, b); internal static bool Run(string a, string b) => Invoke(a, b); }
    internal static class InstanceHolder1202
    {
        internal static void Invoke(Control c) => c.SuspendLayout();
        internal static void Apply(Control c) => Invoke(c);
        internal static void Call(Control c) => Invoke(c);
        internal static void Run(Control c) => Invoke(c);
    }
    internal static class InstanceHolder122 { internal static Accumulator GetDefault() => default; }
    internal static class InstanceHolder1222 { internal static List<ProcessingNode.Segment> Invoke() => new List<ProcessingNode.Segment>(); }
    internal static class InstanceHolder123 { internal static void Invoke(AxWindowsMediaPlayer player) => player.close(); }
    internal static class InstanceHolder1232 { internal static void Apply(CheckBox c, BorderStyle style) => c.FlatStyle = (FlatStyle)style; }
    internal static class InstanceHolder124
    {
        internal static ComponentResourceManager Invoke(Type type) => new ComponentResourceManager(type);
        internal static ComponentResourceManager Call(Type type) => Invoke(type);
        internal static ComponentResourceManager Run(Type type) => Invoke(type);
    }
    internal static class InstanceHolder1252 { internal static Cell2[,] Invoke(int rows, int columns) => new Cell2[rows, columns]; }
    internal static class InstanceHolder127 { internal static string Invoke(ExportResult r) => r.ExtendedCode; }
    internal static class InstanceHolder128 { internal static int Invoke(Enum e) => Convert.ToInt32(e); internal static int Call(Enum e) => Invoke(e); }
    internal static class InstanceHolder129 { internal static Color Invoke(Bitmap bitmap, int x, int y) => bitmap.GetPixel(x, y); }
    internal static class InstanceHolder1292
    {
        internal static object Invoke(Control c, Delegate method) => c.Invoke(method);
        internal static object Call(Control c, Delegate method) => Invoke(c, method);
        internal static object Run(Control c, Delegate method) => Invoke(c, method);
    }
    internal static class InstanceHolder130 { internal static void Raise(PressureSignal.FaultedHandler h) => h(); }
    internal static class InstanceHolder1312 { internal static void Release(DocumentSession.CommandHandler d) => d.Invoke(); }
    internal static class InstanceHolder132
    {
        internal static void Invoke(Control c, Size size) => c.MaximumSize = size;
    }
    internal static class InstanceHolder1322 { internal static string Invoke(CodeResult r) => r.Code; }
    internal static class InstanceHolder134 { internal static void Run(Label2 value) => ServiceConfig.ElectricalDuration = value; }
    internal static class InstanceHolder1342 { internal static void Invoke(Control c, EventHandler handler) => c.TextChanged += handler; }
    internal static class InstanceHolder136
    {
        internal static Color Invoke(int red, int green, int blue) => Color.FromArgb(red, green, blue);
        internal static Color Call(int red, int green, int blue) => Invoke(red, green, blue);
    }
    internal static class InstanceHolder137 { internal static int Invoke(StringBuilder sb, int capacity) => sb.EnsureCapacity(capacity); }
    internal static class InstanceHolder1372
    {
        internal static void Invoke(Control c, EventHandler handler) => c.Click += handler;
        internal static void Apply(Control c, EventHandler handler) => Invoke(c, handler);
    }
    internal static class InstanceHolder139 { internal static void Dispose(PageGrid.RefreshHandler d) => d.Invoke(); }
    internal static class InstanceHolder140 { internal static TaskFactory Get() => Task.Factory; }
    internal static class InstanceHolder1402 { internal static Context Invoke(TestStep step) => step.Context; internal static Context Get(TestStep step) => Invoke(step); internal static Context Call(TestStep step) => Invoke(step); }
    internal static class InstanceHolder141 { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class InstanceHolder1412
    {
        internal static void Invoke(PictureBox box, bool tabStop) => box.TabStop = tabStop;
        internal static void Apply(PictureBox box, bool tabStop) => Invoke(box, tabStop);
    }
    internal static class InstanceHolder1432 { internal static bool Invoke(RequestBase r) => r.useOffsetDelivery; }
    internal static class InstanceHolder145 { internal static string Invoke() => Path.GetTempPath(); }
    internal static class ItemAccessor { internal static T Call<T>(List<T> list, int index) => list[index]; }
    internal static class ItemAdder { internal static int Apply(ComboBox.ObjectCollection items, object item) => items.Add(item); }
    internal static class ItemAppender { internal static void Apply<T>(IList<T> list, T item) => list.Add(item); }
    internal static class ItemReader { internal static T Apply<T>(IList<T> list, int index) => list[index]; internal static T Execute<T>(IList<T> list, int index) => Apply(list, index); }
    internal static class ItemRemover { internal static void Apply<T>(IList<T> list, int index) => list.RemoveAt(index); }
    internal static class ItemsAdder { internal static int Apply(ComboBox.ObjectCollection items, object item) => items.Add(item); }
    internal static class ItemsClearer { internal static void Apply(ComboBox.ObjectCollection items) => items.Clear(); }
    internal static class ItemWriter { internal static void Apply<T>(IList<T> list, int index, T item) => list[index] = item; }
    internal static class KeyCodeReader { internal static Keys Invoke(KeyEventArgs e) => e.KeyCode; }
    internal sealed class KeyFieldStyle { internal static readonly KeyFieldStyle Instance = new KeyFieldStyle(); }
    internal static class LabelKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class LargestKey { internal static int Invoke(IEnumerable<int> keys) => keys.Max(); }
    internal static class LayoutResumer
    {
        internal static void Invoke(Control c, bool performLayout) => c.ResumeLayout(performLayout);
        internal static void Apply(Control c, bool performLayout) => Invoke(c, performLayout);
        internal static void Call(Control c, bool performLayout) => Invoke(c, performLayout);
        internal static void Run(Control c, bool performLayout) => Invoke(c, performLayout);
    }
    internal static class LicenseKeyHolder { internal static double GetValue() => CalibrationStore.Slope; }
    internal static class LimitHolder { internal static ItemCache<ChangeNotice> GetInstance() => ControlHost.GetInstance().PressureLimits; internal static ItemCache<CacheKey> Call() => ControlHost.GetInstance().CurrentLimits; }
    internal static class LineSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class LinkValues { internal static CacheKey Get(IEnumerable<CacheKey> d, int e) => d.ElementAt(e); }
    internal static class ListAccess { internal static T Get<T>(List<T> list, int index) => list[index]; internal static T Call<T>(List<T> list, int index) => Get(list, index); internal static T Find<T>(List<T> list, int index) => Get(list, index); internal static T GetAt<T>(List<T> list, int index) => Get(list, index); }
    internal static class ListIndexer { internal static T Call<T>(IList<T> list, int index) => list[index]; }
    internal static class LockFactory { internal static object Invoke() => new object(); internal static object Create() => Invoke(); internal static object Run() => Invoke(); }
    internal static class Logger2 { internal static bool Enabled => ControlHost.GetInstance().IsConnected; internal static bool IsAvailable => Enabled; }
    internal static class LogPathSetter { internal static void Invoke(RequestBase r, string value) => r.logPath = value; }
    internal static class LogProxy { internal static void Invoke(string message, string category) => Trace.WriteLine(message, category); }
    internal sealed class LowerLimitStyle { internal static readonly LowerLimitStyle Instance = new LowerLimitStyle(); }
    internal static class MarkerSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class MatchCountHolder { internal static int Invoke(MatchCollection matches) => matches.Count; }
    internal static class MathHelper { internal static double Abs(double value) => Math.Abs(value); internal static double Invoke(double value) => Abs(value); }
    internal static class MeasurementLimits { internal static ItemCache<ChangeNotice> Range => LimitHolder.GetInstance(); }
    internal static class MeasurementSettings { internal static ItemCache<ChangeNotice> Current => PressureRangeReader.Resolve(); }
    internal static class MenuKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class MessageCode { internal static int Run(ref Message m) => m.Msg; }
    internal static class MoveDownImages { internal static Image[] Frames => new Image[0]; }
    internal static class MoveUpImages { internal static Image[] Frames => new Image[0]; }
    internal static class NameSetter
    {
        internal static void Invoke(Control c, string name) => c.Name = name;
        internal static void Apply(Control c, string name) => Invoke(c, name);
        internal static void Call(Control c, string name) => Invoke(c, name);
        internal static void Run(Control c, string name) => Invoke(c, name);
    }
    internal static class NavigationImages { internal static Image Next => new Bitmap(1, 1); }
    internal static class NewLineText { internal static string Invoke() => Environment.NewLine; }
    internal static class NextKey { internal static Image[] Value => new Image[0]; }
    internal static class NgButtonImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class NumberParser { internal static int Parse(string s) => int.Parse(s); }
    internal static class OffsetSetter { internal static void Invoke(ExportRequestBase r, double value) => r.machineDeliveryOffset = value; }
    internal static class OkButtonImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class PageDownKeys { internal static Image[] Key => new Image[0]; }
    internal static class PageUpKeys { internal static Image[] Key => new Image[0]; }
    internal static class PanelFactory
    {
        internal static Panel Invoke() => new Panel();
        internal static Panel Call() => Invoke();
    }
    internal static class PathBuilder { internal static string Invoke(string path, string name) => Path.Combine(path, name); }
    internal static class PathHelper { internal static string GetFileName(string path) => Path.GetFileName(path); }
    internal static class PathKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class PatternMatcher { internal static bool Invoke(string text, string start) => text.StartsWith(start); internal static bool IsMatch(string text, string start) => Invoke(text, start); }
    internal static class PenSet
    {
        internal static Image Image { get; } = new Bitmap(1, 1);
        internal static Image[] Images { get; } = new Image[0];
    }
    internal static class PlayerControls { internal static WmpControls Invoke(AxWindowsMediaPlayer player) => player.Ctlcontrols; }
    internal static class PointHolder { internal static Point Call(Control c, Point p) => c.PointToScreen(p); }
    internal static class PressureRangeReader { internal static ItemCache<ChangeNotice> GetInstance() => ControlHost.GetInstance().PressureRange; internal static ItemCache<ChangeNotice> Resolve() => GetInstance(); internal static ItemCache<ChangeNotice> Invoke() => GetInstance(); }
    internal static class PressureSetpoint { internal static ChangeNotice Call() => ControlHost.GetInstance().CurrentItem.Primary.Target; }
    internal static class PressureStabTimeReader { internal static Label2 Invoke() => DocumentStore.PressureStabTime; }
    internal static class PreviewDescriptor { internal static object Instance { get; } = new object(); }
    internal static class PreviewImages
    {
        internal static Image Icon { get; } = new Bitmap(1, 1);
        internal static Image Image1 { get; } = new Bitmap(1, 1);
        internal static Image Image2 { get; } = new Bitmap(1, 1);
        internal static Image Logo { get; } = new Bitmap(1, 1);
        internal static Image Preview { get; } = new Bitmap(1, 1);
        internal static Image WarningIcon { get; } = new Bitmap(1, 1);
    }
    internal static class PrimaryAnchorHolder { internal static Anchor GetValue() => FlowSettings.DrainThreshold; }
    internal static class PrimaryImages { internal static Image[] Images { get; } = new Image[0]; }
    internal static class PrimaryStampHolder { internal static Label2 GetValue() => FlowSettings.MaximumDrainTime; }
    internal static class ProcessDisposer { internal static void Call(IDisposable d) => d.Dispose(); internal static void Apply(IDisposable d) => Call(d); }
    internal static class ProcessTerminator { internal static void Call(Process process) => process.Kill(); }
    internal static class QueueReader { internal static IEnumerable<string> Consume(BlockingCollection<string> queue) => queue.GetConsumingEnumerable(); }
    internal static class RangeAdder { internal static void Apply(Control.ControlCollection controls, Control[] items) => controls.AddRange(items); }
    internal static class ReadOnlySetter { internal static void Invoke(TextBoxBase box, bool readOnly) => box.ReadOnly = readOnly; internal static void Apply(TextBoxBase box, bool readOnly) => Invoke(box, readOnly); }
    internal static class ReloadButtonImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class RemainingCycleImages { internal static Image[] Value => new Image[0]; }
    internal static class ReportClock { internal static DateTime Call() => DateTime.Now; }
    internal static class ResourceRegistry { internal static void Invoke(DataConnection.CallbackHandler handler) => handler.Invoke(); internal static void Register(DataConnection.CallbackHandler handler) => Invoke(handler); }
    internal static class RestartHelper { internal static void Invoke() => Application.Restart(); }
    internal static class ResultCodeGetter { internal static string Invoke(ExportResult r) => r.Code; }
    internal static class ResultTextGetter { internal static string Invoke(ExportResult r) => r.Remark; }
    internal static class ResultValueGetter { internal static char Invoke(ExportResult r) => r.Grade; }
    internal static class ResultValueSetter { internal static void Invoke(CodeResult r, double[] value) => r.Values = value; }
    internal static class RichTextBoxFactory { internal static RichTextBox Call() => new RichTextBox(); }
    internal static class RowGetter { internal static int Invoke(CodeResult r) => r.Row; }
    internal static class SampleCounter { internal static uint Apply(TestStep step) => step.RunCost; }
    internal static class ScreenBounds { internal static Rectangle Invoke(Screen screen) => screen.Bounds; }
    internal static class ScreenPointHolder { internal static Point Get(Control c, Point p) => c.PointToScreen(p); }
    internal static class SecondaryAnchorHolder { internal static Anchor GetValue() => FlowSettings.RefillThreshold; }
    internal static class SecondaryGaugeImages { internal static Image[] Images => new Image[0]; }
    internal static class SecondCodeGetter { internal static string Invoke(CodeResult r) => r.ExtendedCode; }
    internal static class SelectedCycleImages { internal static Image[] Value => new Image[0]; }
    internal static class SelectionConfig { internal static ItemCache<TextValue> Resolve() => ControlHost.GetInstance().ToleranceRange; }
    internal static class SelectionDescriptor { internal static object Instance { get; } = new object(); }
    internal static class ServicePeriodSetter { internal static void Run(Label2 value) => ServiceConfig.ServicePeriod = value; }
    internal static class ShadeSet
    {
        internal static Image Image { get; } = new Bitmap(1, 1);
        internal static Image[] Images { get; } = new Image[0];
    }
    internal static class SharedImages { internal static Image Header { get; } = new Bitmap(1, 1); }
    internal static class SignalWaiter { internal static bool Invoke(WaitHandle signal, int timeout) => signal.WaitOne(timeout); }
    internal static class SingletonHolder003 { internal static ComparableValue GetDefault() => default; }
    internal static class SingletonHolder004 { internal static void Call(IDisposable d) => d.Dispose(); }
    internal static class SingletonHolder005 { internal static int Invoke(ref TimeSpan span) => span.Days; }
    internal static class SingletonHolder0072 { internal static string Apply(PictureBox box) => box.ImageLocation; }
    internal static class SingletonHolder009 { internal static void Run(int value) => ServiceConfig.NetPort = value; }
    internal static class SingletonHolder010 { internal static ItemCache<CacheKey> GetInstance() => Bounds.GetInstance(); internal static ItemCache<CacheKey> Instance() => GetInstance(); internal static ItemCache<CacheKey> Invoke() => GetInstance(); }
    internal static class SingletonHolder012 { internal static ControlHost.EditorPart Resolve() => ControlHost.GetInstance().CurrentItem.Editor; }
    internal static class SingletonHolder016
    {
        internal static void Invoke(TextBoxBase box, bool wordWrap) => box.WordWrap = wordWrap;
        internal static void Apply(TextBoxBase box, bool wordWrap) => Invoke(box, wordWrap);
    }
    internal static class SingletonHolder0172 { internal static RegistryKey Call(RegistryKey key, string name, bool writable) => key.OpenSubKey(name, writable); }
    internal static class SingletonHolder0182 { internal static void Release(SlotController.RefreshHandler d) => d.Invoke(); }
    internal static class SingletonHolder0192 { internal static char Invoke(CodeResult r) => r.Grade; }
    internal static class SingletonHolder020 { internal static void Invoke(CodeResult r, string value) => r.Remark = value; }
    internal static class SingletonHolder021 { internal static string Call(object[] parts) => string.Concat(parts); }
    internal static class SingletonHolder0232
    {
        internal static void Apply(ComboBox box, int index) => box.SelectedIndex = index;
    }
    internal static class SingletonHolder025 { internal static TValue Call<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => table[key]; internal static TValue Execute<TKey, TValue>(IDictionary<TKey, TValue> table, TKey key) => Call(table, key); }
    internal static class SingletonHolder0252 { internal static double Invoke(double value) => Math.Sqrt(value); }
    internal static class SingletonHolder027 { internal static string Invoke(string s) => s.ToUpper(); internal static string Call(string s) => Invoke(s); internal static string Apply(string s) => Invoke(s); internal static string Normalize(string s) => Invoke(s); }
    internal static class SingletonHolder028 { internal static void Invoke(ExportRequestBase r, string value) => r.logPath = value; }
    internal static class SingletonHolder0282 { internal static Font Invoke(string family, float size) => new Font(family, size); }
    internal static class SingletonHolder029
    {
        internal static CultureInfo Invoke(string name) => new CultureInfo(name);
        internal static CultureInfo Create(string name) => Invoke(name);
        internal static CultureInfo Run(string name) => Invoke(name);
    }
    internal static class SingletonHolder032 { internal static void Execute(Dictionary<int, List<PageSource.Charge>> d) => d.Clear(); }
    internal static class SingletonHolder033 { internal static ItemCache<ChangeNotice> Invoke() => ControlHost.GetInstance().PressureRange; }
    internal static class SingletonHolder0332 { internal static ContentAlign GetInstance() => ControlHost.GetInstance().Alignment; internal static ContentAlign Call() => GetInstance(); }
    internal static class SingletonHolder034 { internal static void Invoke() => GC.Collect(); }
    internal static class SingletonHolder038 { internal static void Apply(ListControl c, object source) => c.DataSource = source; }
    internal static class SingletonHolder0382 { internal static void Invoke(Accumulator value) => FlowSettings.TubeDiameter = value; }
    internal static class SingletonHolder0392 { internal static bool Apply(QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => e.Changeable; }
    internal static class SingletonHolder040 { internal static void Execute(StreamWriter w) => w.Close(); }
    internal static class SingletonHolder041 { internal static void Invoke(CodeResult r, string value) => r.Message = value; }
    internal static class SingletonHolder0412 { internal static string[] Invoke(string text, char[] separators) => text.Split(separators); }
    internal static class SingletonHolder0432 { internal static double Invoke(uint value) => Convert.ToDouble(value); }
    internal static class SingletonHolder0452
    {
        internal static void Invoke(PictureBox box, bool waitOnLoad) => box.WaitOnLoad = waitOnLoad;
    }
    internal static class SingletonHolder0482
    {
        internal static void Invoke(Control c) => c.Refresh();
    }
    internal static class SingletonHolder0492 { internal static void Apply<T>(List<T> list) => list.Clear(); }
    internal static class SingletonHolder0512
    {
        internal static void Call(object step, bool enabled) => ((TestStep)step).IsEnabled = enabled;
        internal static void Apply(object step, bool enabled) => Call(step, enabled);
    }
    internal static class SingletonHolder052 { internal static void Run(int value) => ServiceConfig.RollingAvDeliveryPoints = value; }
    internal static class SingletonHolder0522 { internal static DialogResult Invoke(Form f) => f.ShowDialog(); internal static DialogResult Call(Form f) => Invoke(f); internal static DialogResult Run(Form f) => Invoke(f); internal static DialogResult Execute(Form f) => Invoke(f); internal static DialogResult Show(Form f) => Invoke(f); }
    internal static class SingletonHolder053 { internal static Accumulator GetDefault() => default; }
    internal static class SingletonHolder055 { internal static double Invoke(string s) => double.Parse(s); }
    internal static class SingletonHolder057 { internal static uint Execute() => (uint)Environment.TickCount; }
    internal static class SingletonHolder058
    {
        internal static Image Invoke() => new Bitmap(1, 1);
        internal static Image Call() => Invoke();
        internal static Image Run() => Invoke();
    }
    internal static class SingletonHolder0622 { internal static void Invoke(Control c, Control parent) => c.Parent = parent; }
    internal static class SingletonHolder0642 { internal static void Apply(PictureBox box, string path) => box.ImageLocation = path; }
    internal static class SingletonHolder065 { internal static Label2 Invoke() => FlowSettings.AveragingPeriod; internal static Label2 GetValue() => Invoke(); }
    internal static class SingletonHolder067 { internal static int Call(int a, int b) => Math.Max(a, b); }
    internal static class SingletonHolder0692 { internal static DateTime Invoke(long value) => DateTime.FromBinary(value); }
    internal static class SingletonHolder0702 { internal static string Call() => Licensing.InfoText3; }
    internal static class SingletonHolder0712 { internal static void Invoke(DocumentModel.MessageCallback d, string text) => d.Invoke(text); }
    internal static class SingletonHolder073 { internal static bool Invoke(string s) => string.IsNullOrEmpty(s); }
    internal static class SingletonHolder0732 { internal static List<DocumentModel.SlotInfo> Invoke() => new List<DocumentModel.SlotInfo>(); }
    internal static class SingletonHolder0742 { internal static string Invoke(string s) => s.Trim(); internal static string Call(string s) => Invoke(s); }
    internal static class SingletonHolder075 { internal static Exception Create(string message) => new Exception(message); internal static Exception Invoke(string message) => Create(message); }
    internal static class SingletonHolder0752 { internal static void Invoke(CacheKey value) => ControlSettings.VCVStartValue = value; }
    internal static class SingletonHolder0762
    {
        internal static void Invoke(string path, FileAttributes attributes) => File.SetAttributes(path, attributes);
        internal static void Run(string path, FileAttributes attributes) => Invoke(path, attributes);
        internal static void SetAttributes(string path, FileAttributes attributes) => Invoke(path, attributes);
    }
    internal static class SingletonHolder0772 { internal static Type Invoke(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle); internal static Type Call(RuntimeTypeHandle handle) => Invoke(handle); internal static Type Run(RuntimeTypeHandle handle) => Invoke(handle); }
    internal static class SingletonHolder0782
    {
        internal static void Invoke(Control c, int index) => c.TabIndex = index;
        internal static void Apply(Control c, int index) => Invoke(c, index);
    }
    internal static class SingletonHolder0802 { internal static char Invoke(string s, int index) => s[index]; internal static char Call(string s, int index) => Invoke(s, index); }
    internal static class SingletonHolder081 { internal static double[,] Invoke(int rows, int columns) => new double[rows, columns]; }
    internal static class SingletonHolder0812
    {
        internal static FileAttributes Invoke(string path) => File.GetAttributes(path);
        internal static FileAttributes Run(string path) => Invoke(path);
        internal static FileAttributes GetAttributes(string path) => Invoke(path);
    }
    internal static class SingletonHolder0822
    {
        internal static AxWMPLib.WmpSettings Invoke(AxWMPLib.AxWindowsMediaPlayer player) => player.settings;
        internal static AxWMPLib.WmpSettings Apply(AxWMPLib.AxWindowsMediaPlayer player) => Invoke(player);
    }
    internal static class SingletonHolder083 { internal static void Apply(ListBox c, int height) => c.ItemHeight = height; }
    internal static class SingletonHolder0832 { internal static void Invoke(RequestBase r, char value) => r.ISACode = value; }
    internal static class SingletonHolder0842
    {
        internal static CultureInfo Invoke(Thread thread) => thread.CurrentCulture;
        internal static CultureInfo Call(Thread thread) => Invoke(thread);
        internal static CultureInfo Execute(Thread thread) => Invoke(thread);
        internal static CultureInfo Get(Thread thread) => Invoke(thread);
        internal static CultureInfo Run(Thread thread) => Invoke(thread);
    }
    internal static class SingletonHolder0852
    {
        internal static Color Invoke() => Color.Gray;
        internal static Color Call() => Invoke();
        internal static Color Run() => Invoke();
    }
    internal static class SingletonHolder086
    {
        internal static void Invoke(Control c, Size size) => c.Size = size;
        internal static void Apply(Control c, Size size) => Invoke(c, size);
        internal static void Call(Control c, Size size) => Invoke(c, size);
        internal static void Run(Control c, Size size) => Invoke(c, size);
    }
    internal static class SingletonHolder0872 { internal static Dictionary<TKey, TValue>.KeyCollection Call<TKey, TValue>(Dictionary<TKey, TValue> table) => table.Keys; internal static Dictionary<TKey, TValue>.KeyCollection Execute<TKey, TValue>(Dictionary<TKey, TValue> table) => Call(table); }
    internal static class SingletonHolder088 { internal static void Publish(Sheet.ChangeHandler d) => d.Invoke(); }
    internal static class SingletonHolder0882 { internal static string Call() => Licensing.InfoText8; }
    internal static class SingletonHolder0892 { internal static bool Invoke(string path) => File.Exists(path); internal static bool Exists(string path) => Invoke(path); }
    internal static class SingletonHolder0902 { internal static List<string> Invoke() => new List<string>(); internal static List<string> Call() => Invoke(); }
    internal static class SingletonHolder0912
    {
        internal static void Invoke(Control c, bool visible) => c.Visible = visible;
        internal static void Apply(Control c, bool visible) => Invoke(c, visible);
        internal static void Call(Control c, bool visible) => Invoke(c, visible);
        internal static void Run(Control c, bool visible) => Invoke(c, visible);
        internal static void SetVisible(Control c, bool visible) => Invoke(c, visible);
    }
    internal static class SingletonHolder0922
    {
        internal static void Invoke(Control c, Padding margin) => c.Margin = margin;
        internal static void Apply(Control c, Padding margin) => Invoke(c, margin);
        internal static void Call(Control c, Padding margin) => Invoke(c, margin);
    }
    internal static class SingletonHolder093 { internal static ChangeNotice Invoke() => ControlSettings.PressureTol; }
    internal static class SingletonHolder0932 { internal static int ToInt(double value) => Convert.ToInt32(value); }
    internal static class SingletonHolder094 { internal static void Write(DocumentEditor.DataHandler d, string text) => d.Invoke(text); internal static void Post(DocumentEditor.DataHandler d, string text) => Write(d, text); }
    internal static class SingletonHolder0942 { internal static void Call(ControlHost.LabelsPart messages) => TrialState2.Messages = messages; }
    internal static class SingletonHolder097 { internal static Match Invoke(MatchCollection matches, int index) => matches[index]; }
    internal static class SingletonHolder0972 { internal static ItemCache<Dimension> Invoke() => ControlHost.GetInstance().VolumeRange; }
    internal static class SingletonHolder100 { internal static string Format(string format, params object[] args) => string.Format(format, args); internal static string Invoke(string format, params object[] args) => Format(format, args); }
    internal static class SingletonHolder1012 { internal static Control Invoke(Control c) => c.Parent; internal static Control Call(Control c) => Invoke(c); }
    internal static class SingletonHolder102 { internal static void Invoke(CodeResult r, string value) => r.ExtendedCode = value; }
    internal static class SingletonHolder1022 { internal static void Invoke(Label2 value) => DocumentStore.PressureStabTime = value; }
    internal static class SingletonHolder1042 { internal static void Apply(Control c, Padding padding) => c.Padding = padding; }
    internal static class SingletonHolder1052 { internal static uint Invoke(double value) => Convert.ToUInt32(value); }
    internal static class SingletonHolder106
    {
        internal static void Invoke(Control c, Size size) => c.MinimumSize = size;
        internal static void Apply(Control c, Size size) => Invoke(c, size);
    }
    internal static class SingletonHolder1092 { internal static DateTime Call(ref DateTime d) => d.Date; }
    internal static class SingletonHolder110 { internal static void Invoke(CodeResult r, string value) => r.Code = value; }
    internal static class SingletonHolder111 { internal static string Format(string format, params object[] args) => string.Format(format, args); internal static string Invoke(string format, params object[] args) => Format(format, args); }
    internal static class SingletonHolder1122 { internal static void Invoke(RequestBase r, List<string> value) => r.injRefList = value; }
    internal static class SingletonHolder1142 { internal static void Write(DocumentSession.DataHandler d, string e) => d.Invoke(e); }
    internal static class SingletonHolder1152 { internal static bool Apply(TestStep step) => step.IsAllowed; }
    internal static class SingletonHolder116
    {
        internal static void Apply(ComboBox box, bool formatting) => box.FormattingEnabled = formatting;
    }
    internal static class SingletonHolder1162 { internal static Label2 Invoke() => ControlSettings.PressureStabTime; }
    internal static class SingletonHolder1172
    {
        internal static Color Invoke() => Color.White;
        internal static Color Call() => Invoke();
        internal static Color GetColor() => Invoke();
        internal static Color Run() => Invoke();
    }
    internal static class SingletonHolder119 { internal static string Invoke(ref double d, string format) => d.ToString(format); internal static string ToText(ref double d, string format) => Invoke(ref d, format); }
    internal static class SingletonHolder1192 { internal static string[] Invoke(string folder, string pattern, SearchOption option) => Directory.GetDirectories(folder, pattern, option); }
    internal static class SingletonHolder1202
    {
        internal static void Invoke(ISupportInitialize c) => c.EndInit();
        internal static void Apply(ISupportInitialize c) => Invoke(c);
    }
    internal static class SingletonHolder1212
    {
        internal static void Invoke(Thread thread, CultureInfo culture) => thread.CurrentCulture = culture;
        internal static void Call(Thread thread, CultureInfo culture) => Invoke(thread, culture);
        internal static void Execute(Thread thread, CultureInfo culture) => Invoke(thread, culture);
        internal static void Run(Thread thread, CultureInfo culture) => Invoke(thread, culture);
        internal static void Set(Thread thread, CultureInfo culture) => Invoke(thread, culture);
    }
    internal static class SingletonHolder122
    {
        internal static Color Invoke() => Color.Red;
        internal static Color Call() => Invoke();
        internal static Color GetColor() => Invoke();
        internal static Color Run() => Invoke();
    }
    internal static class SingletonHolder124 { internal static bool GetDefault() => default; }
    internal static class SingletonHolder125 { internal static void Invoke(TestStep step, bool enabled) => step.IsEnabled = enabled; }
    internal static class SingletonHolder126
    {
        internal static void Invoke(PictureBox box, PictureBoxSizeMode mode) => box.SizeMode = mode;
        internal static void Apply(PictureBox box, PictureBoxSizeMode mode) => Invoke(box, mode);
    }
    internal static class SingletonHolder127 { internal static errorEnums Invoke(ExportResult r) => r.Error; }
    internal static class SingletonHolder1292 { internal static string Call(string text, char oldChar, char newChar) => text.Replace(oldChar, newChar); }
    internal static class SingletonHolder130
    {
        internal static AxWMPLib.AxWindowsMediaPlayer Run() => new AxWMPLib.AxWindowsMediaPlayer();
    }
    internal static class SingletonHolder1332 { internal static bool Invoke(Type a, Type b) => a == b; internal static bool Call(Type a, Type b) => Invoke(a, b); }
    internal static class SingletonHolder136 { internal static void Raise(CalibrationController.StoppedHandler h, object sender, EventArgs e) => h(sender, e); }
    internal static class SingletonHolder1362 { internal static void Raise(PressureSignal.ChangedHandler h) => h(); }
    internal static class SingletonHolder1382 { internal static void Invoke(Form form) => form.Show(); }
    internal static class SingletonHolder1392 { internal static void Execute(Timer timer, ElapsedEventHandler handler) => timer.Elapsed += handler; }
    internal static class SingletonHolder141 { internal static void Raise(CalibrationController.FinishedHandler h, object sender, EventArgs e) => h(sender, e); }
    internal static class SingletonHolder1432 { internal static bool Invoke() => AppState.HasContainer; }
    internal static class SingletonHolder144 { internal static Binding Get(Control c) => new Binding(nameof(Control.Enabled), c, nameof(Control.Enabled)); }
    internal static class SingletonHolder145 { internal static void Invoke(CodeResult r, char value) => r.Grade = value; }
    internal static class SingletonHolder1452 { internal static void Raise(CalibrationController.StatusMessageHandler h, object sender, CalibrationController.StatusArgs e) => h(sender, e); }
    internal static class SingletonHolder146 { internal static string Invoke(ref uint u) => u.ToString(); internal static string Call(ref uint u) => Invoke(ref u); internal static string Format(ref uint u) => Invoke(ref u); internal static string Run(ref uint u) => Invoke(ref u); internal static string Get(ref uint u) => Invoke(ref u); }
    internal static class SourceAccessor { internal static Binding Get(Control c) => new Binding(nameof(Control.Location), c, nameof(Control.Location)); }
    internal static class SpareImages { internal static Image[] Images { get; } = new Image[0]; }
    internal static class StandardCycleImages { internal static Image[] Value => new Image[0]; }
    internal static class StartImages { internal static Image[] Images { get; } = { new Bitmap(1, 1), new Bitmap(1, 1), new Bitmap(1, 1), new Bitmap(1, 1) }; }
    internal static class StateSwitch { internal static void Run(bool playing) => AppState.MediaPlaying = playing; }
    internal static class StaticHolder01 { internal static Color Call() => Color.Orange; }
    internal static class StaticHolder02 { internal static void Invoke(Label2 value) => ControlSettings.PressureStabTime = value; }
    internal static class StaticHolder04 { internal static void Call<T>(List<T> list) => list.Clear(); }
    internal static class StaticHolder05 { internal static ComparableValue GetDefault() => default; }
    internal static class StaticHolder07 { internal static void Invoke(Form form) => Application.Run(form); }
    internal static class StaticHolder10
    {
        internal static DialogResult Invoke(ConfirmDialog dialog) => dialog.DialogResult;
        internal static DialogResult Call(ConfirmDialog dialog) => Invoke(dialog);
    }
    internal static class StaticHolder11
    {
        internal static uint Invoke(IStepIdentity step) => step?.RunCost ?? 0;
        internal static uint Apply(IStepIdentity step) => Invoke(step);
    }
    internal static class StaticHolder16 { internal static void Execute(Timer timer) => timer.Start(); }
    internal static class StaticHolder19
    {
        internal static string Invoke(Exception exception) => exception.ToString();
        internal static string Call(Exception exception) => Invoke(exception);
        internal static string Describe(Exception exception) => Invoke(exception);
        internal static string Execute(Exception exception) => Invoke(exception);
        internal static string Run(Exception exception) => Invoke(exception);
    }
    internal static class StaticHolder25 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class StaticHolder30 { internal static void Invoke(string path) => File.Delete(path); }
    internal static class StaticHolder31 { internal static void Append(ConnectionSession.DataHandler log, string text) => log.Invoke(text); internal static void WriteLine(ConnectionSession.DataHandler log, string text) => Append(log, text); }
    internal static class StaticHolder33
    {
        internal static object Invoke(ComponentResourceManager resources, string name) => resources.GetObject(name);
        internal static object Apply(ComponentResourceManager resources, string name) => Invoke(resources, name);
    }
    internal static class StaticHolder35 { internal static List<PageSource.Charge> Invoke() => new List<PageSource.Charge>(); }
    internal static class StaticHolder36 { internal static int Apply(QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => e.ListIndex; }
    internal static class StaticHolder39 { internal static string Call() => Licensing.InfoText4; }
    internal static class StaticHolder46 { internal static void Invoke(Anchor value) => FlowSettings.DrainThreshold = value; }
    internal static class StaticHolder47 { internal static void Invoke(Control c, Point p) => c.Location = p; internal static void Apply(Control c, Point p) => Invoke(c, p); }
    internal static class StaticHolder50 { internal static int Invoke(double d) => Convert.ToInt32(d); }
    internal static class StaticHolder52 { internal static bool Apply(QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => e.Choice; }
    internal static class StaticHolder53 { internal static int Invoke(ref Point p) => p.Y; internal static int Get(ref Point p) => Invoke(ref p); }
    internal static class StaticHolder56 { internal static void Invoke(CacheKey value) => ControlSettings.VCVIncrement = value; }
    internal static class StatusImages { internal static Image Placeholder { get; } = new Bitmap(1, 1); internal static Image ResultImage1 { get; } = new Bitmap(1, 1); internal static Image ResultImage2 { get; } = new Bitmap(1, 1); }
    internal static class StatusKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class StopImages { internal static Image[] Images { get; } = new Image[0]; }
    internal static class SubstringHolder { internal static string Invoke(string text, int start, int length) => text.Substring(start, length); }
    internal static class SuppressKeyPressSetter { internal static void Invoke(KeyEventArgs e, bool suppress) => e.SuppressKeyPress = suppress; }
    internal static class TertiaryStampHolder { internal static Label2 GetValue() => FlowSettings.MinimumDrainTime; }
    internal static class TextDescriptor { internal static object Instance { get; } = new object(); }
    internal sealed class TextFieldStyle { internal static readonly TextFieldStyle Instance = new TextFieldStyle(); }
    internal static class TextLength { internal static int Invoke(string s) => s.Length; internal static int Call(string s) => Invoke(s); }
    internal static class TextSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class TimeFieldImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class TimeGaugeImages { internal static Image[] Images => new Image[0]; }
    internal static class TimerStarter { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class TintSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class TitleKeys
    {
        internal static Image[] Images { get; } = new Image[0];
        internal static Image[] Key => Images;
    }
    internal static class TokenBuilder { internal static string Encode(string text, FileAccessMode mode) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }
    internal static class ToneSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class ToolKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class TraceLog { internal static void Write(Action<string> log, string text) => log.Invoke(text); }
    internal static class TransparentColor { internal static Color Invoke() => Color.Transparent; internal static Color Run() => Invoke(); internal static Color Get() => Invoke(); }
    internal sealed class UpperLimitStyle { internal static readonly UpperLimitStyle Instance = new UpperLimitStyle(); }
    internal static class ValueReader { internal static double Invoke(CalibrationController c) => c.UpperValue; }
    internal static class ValuesGetter { internal static double[] Invoke(CodeResult r) => r.Values; }
    internal static class ViewSetter { internal static void Apply(ListView list, int view) => list.View = (View)view; }
    internal static class VisibilityRule { internal static bool Invoke(StateSnapshot item) => item is TestStep step && step.IsVisible; }
    internal static class WhiteColor { internal static Color Invoke() => Color.White; internal static Color Call() => Invoke(); internal static Color Run() => Invoke(); internal static Color Get() => Invoke(); internal static Color GetColor() => Invoke(); }
    internal static class WriterOpener { internal static StreamWriter Invoke(string path, bool append) => new StreamWriter(path, append); }
}
