using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AxWMPLib;

namespace App
{
    internal static class ArgbColor { internal static Color FromValue(uint argb) => Color.FromArgb((int)argb); }
    internal static class BoolEquality { internal static bool Call(bool b) => b.Equals(true); }
    internal static class BrushSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class ButtonLayout { internal static void Invoke(FlatButtonAppearance a, Color color) => a.BorderColor = color; }
    internal static class ButtonSizeSetter { internal static void Invoke(FlatButtonAppearance a, int size) => a.BorderSize = size; }
    internal static class ChoiceAccessor { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class ChoicesDescriptor { internal static object Instance { get; } = new object(); }
    internal static class CodeDescriptor { internal static object Instance { get; } = new object(); }
    internal static class ContentMode { internal static object Instance { get; } = new object(); internal static object Default => Instance; }
    internal static class DiscardKeys { internal static Image[] Images { get; } = new Image[0]; }
    internal static class EdgeSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class EndDateDescriptor { internal static object Instance { get; } = new object(); }
    internal static class ExportKeys { internal static Image[] Images { get; } = new Image[0]; }
    internal static class FillSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class FontSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class GaugeDescriptor { internal static object Instance { get; } = new object(); }
    internal static class GaugeImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class GlowSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class Holder0332 { internal static FlatButtonAppearance Invoke(ButtonBase b) => b.FlatAppearance; }
    internal static class Holder036 { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class Holder0372 { internal static string Call() => Licensing.InfoText7; }
    internal static class Holder0432 { internal static void Invoke(ref Point p, int x, int y) => p = new Point(x, y); }
    internal static class Holder0452 { internal static string Call() => Licensing.InfoText1; }
    internal static class Holder047 { internal static string Apply(AxWindowsMediaPlayer player) => player.URL; }
    internal static class Holder0642 { internal static string Call() => Licensing.InfoText2; }
    internal static class Holder080 { internal static bool Invoke(EventWaitHandle signal) => signal.Set(); }
    internal static class Holder0812 { internal static string Call(string path) => Path.GetFileNameWithoutExtension(path); }
    internal static class Holder083 { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class Holder1022 { internal static ItemCache<Label2> Resolve() => ControlHost.GetInstance().TimeRange; }
    internal static class Holder107 { internal static void Invoke(ButtonBase b, FlatStyle style) => b.FlatStyle = style; }
    internal static class IconSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class ImageQuery { internal static bool Invoke(Control c) => c.Focus(); }
    internal static class InstanceHolder002 { internal static void Invoke(IDisposable d) => d.Dispose(); }
    internal static class InstanceHolder009 { internal static Color Call(int a, int r, int g, int b) => Color.FromArgb(a, r, g, b); }
    internal static class InstanceHolder018 { internal static object Resolve() => ControlHost.GetInstance().CurrentItem.Editor; }
    internal static class InstanceHolder057 { internal static string Call() => Licensing.InfoText6; }
    internal static class InstanceHolder059 { internal static Binding Get(Control c) => new Binding(nameof(Control.Anchor), c, nameof(Control.Anchor)); }
    internal static class InstanceHolder062 { internal static string Invoke(Control c) => c.Text; }
    internal static class InstanceHolder0762 { internal static ItemCache<Label2> Resolve() => ControlHost.GetInstance().TimeRange; }
    internal static class InstanceHolder0992 { internal static double Invoke(double value, int digits) => Math.Round(value, digits); }
    internal static class InstanceHolder1012 { internal static Binding Get(Control c) => new Binding(nameof(Control.Size), c, nameof(Control.Size)); }
    internal static class InstanceHolder106 { internal static string Call() => Licensing.InfoText5; }
    internal static class InstanceHolder1062 { internal static string Call() => Licensing.LicenseName; }
    internal static class InstanceHolder116 { internal static void Invoke(ref Point p, int y) => p.Y = y; }
    internal static class InstanceHolder1232 { internal static void Apply(CheckBox c, BorderStyle style) => c.FlatStyle = (FlatStyle)style; }
    internal static class InstanceHolder1342 { internal static void Invoke(Control c, EventHandler handler) => c.TextChanged += handler; }
    internal static class InstanceHolder141 { internal static ControlBindingsCollection Get(Control c) => c.DataBindings; }
    internal static class LineSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class ListOptionSetter { internal static void Apply(ListView list, bool hide) => list.HideSelection = hide; }
    internal static class ListValueSetter { internal static void Apply(ListView list, int view) => list.View = (View)view; }
    internal static class MarkerSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class MeasurementLimits { internal static ItemCache<ChangeNotice> Range => LimitHolder.GetInstance(); }
    internal static class MeasurementSettings { internal static ItemCache<ChangeNotice> Current => ConfigReader.Resolve(); }
    internal static class MetricSetter { internal static void Apply(ListView list, int view) => list.View = (View)view; }
    internal static class NgButtonImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class OkButtonImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class OptionSetter { internal static void Apply(TextBoxBase box, bool readOnly) => box.ReadOnly = readOnly; }
    internal static class PatternMatcher { internal static bool Invoke(string text, string start) => text.StartsWith(start); internal static bool IsMatch(string text, string start) => Invoke(text, start); }
    internal static class PointHolder { internal static Point Call(Control c, Point p) => c.PointToScreen(p); }
    internal static class PreviewDescriptor { internal static object Instance { get; } = new object(); }
    internal static class ReloadButtonImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class ReportClock { internal static DateTime Call() => DateTime.Now; }
    internal static class SelectionConfig { internal static ItemCache<TextValue> Resolve() => ControlHost.GetInstance().ToleranceRange; }
    internal static class SelectionDescriptor { internal static object Instance { get; } = new object(); }
    internal static class SharedImages { internal static Image Header { get; } = new Bitmap(1, 1); }
    internal static class SignalWaiter { internal static bool Invoke(WaitHandle signal, int timeout) => signal.WaitOne(timeout); }
    internal static class SingletonHolder0072 { internal static string Apply(PictureBox box) => box.ImageLocation; }
    internal static class SingletonHolder012 { internal static ControlHost.EditorPart Resolve() => ControlHost.GetInstance().CurrentItem.Editor; }
    internal static class SingletonHolder0642 { internal static void Apply(PictureBox box, string path) => box.ImageLocation = path; }
    internal static class SingletonHolder0702 { internal static string Call() => Licensing.InfoText3; }
    internal static class SingletonHolder0882 { internal static string Call() => Licensing.InfoText8; }
    internal static class SingletonHolder1012 { internal static Control Invoke(Control c) => c.Parent; internal static Control Call(Control c) => Invoke(c); }
    internal static class SingletonHolder144 { internal static Binding Get(Control c) => new Binding(nameof(Control.Enabled), c, nameof(Control.Enabled)); }
    internal static class SourceAccessor { internal static Binding Get(Control c) => new Binding(nameof(Control.Location), c, nameof(Control.Location)); }
    internal static class StaticHolder39 { internal static string Call() => Licensing.InfoText4; }
    internal static class StatusImages { internal static Image Placeholder { get; } = new Bitmap(1, 1); internal static Image ResultImage1 { get; } = new Bitmap(1, 1); internal static Image ResultImage2 { get; } = new Bitmap(1, 1); }
    internal static class TextDescriptor { internal static object Instance { get; } = new object(); }
    internal static class TextSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class TimeFieldImageSet { internal static Image[] Images { get; } = new Image[0]; }
    internal static class TintSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class ToneSet { internal static Image Image { get; } = new Bitmap(1, 1); }
    internal static class VisibilityRule { internal static bool Invoke(StateSnapshot item) => item is TestStep step && step.IsVisible; }
}
