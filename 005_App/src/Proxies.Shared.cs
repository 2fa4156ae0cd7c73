using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    internal static class AnchorStylesFactory { internal static Color Invoke() => Color.Black; internal static Color Run() => Invoke(); internal static Color Get() => Invoke(); }
    internal static class ArgumentList { internal static string Invoke(params string[] parts) => string.Concat(parts); internal static string Call(params string[] parts) => Invoke(parts); internal static string Format(params string[] parts) => Invoke(parts); }
    internal static class BindingCollection { internal static Color Invoke() => Color.White; internal static Color Call() => Invoke(); internal static Color Run() => Invoke(); internal static Color Get() => Invoke(); internal static Color GetColor() => Invoke(); }
    internal static class Bounds { internal static ItemCache<CacheKey> GetInstance() => ControlHost.GetInstance().CurrentLimits; internal static ItemCache<CacheKey> GetValue() => GetInstance(); }
    internal static class CacheService { internal static void Refresh() => CachedPdfRenderer.GetInstance().QueueCleanup(); internal static void Clear() => Refresh(); }
    internal static class ColorSetter { internal static void Invoke(Control c, Image image) => c.BackgroundImage = image; internal static void Apply(Control c, Image image) => Invoke(c, image); internal static void Invoke(Control c, Color color) => c.BackColor = color; }
    internal static class ConfigReader { internal static ItemCache<ChangeNotice> GetInstance() => ControlHost.GetInstance().PressureRange; internal static ItemCache<ChangeNotice> Resolve() => GetInstance(); internal static ItemCache<ChangeNotice> Invoke() => GetInstance(); }
    internal static class DateFormatter { internal static string Invoke(ref DateTime d) => d.ToShortDateString(); internal static string Call(ref DateTime d) => Invoke(ref d); internal static string Get(ref DateTime d) => Invoke(ref d); }
    internal static class Formatter { internal static string Invoke(string a, string b) => string.Concat(a, b); internal static string Call(string a, string b) => Invoke(a, b); internal static string Format(string a, string b) => Invoke(a, b); internal static string Resolve(string a, string b) => Invoke(a, b); }
    internal static class Holder0082 { internal static string Invoke(string a, string b, string c, string d) => string.Concat(a, b, c, d); internal static string Concat(string a, string b, string c, string d) => Invoke(a, b, c, d); }
    internal static class Holder0102 { internal static string Invoke(ref DateTime d, string format) => d.ToString(format); }
    internal static class Holder046 { internal static int Apply<T>(IList<T> list) => list.Count; internal static int Call<T>(IList<T> list) => Apply(list); internal static int Execute<T>(IList<T> list) => Apply(list); }
    internal static class Holder0522 { internal static Label2 Run() => ServiceConfig.ServicePeriod; internal static Label2 Create() => Run(); }
    internal static class Holder0652 { internal static string Invoke(string format, object arg) => string.Format(format, arg); internal static string Call(string format, object arg) => Invoke(format, arg); internal static string Combine(string format, object arg) => Invoke(format, arg); internal static string Format(string format, object arg) => Invoke(format, arg); }
    internal static class Holder0732 { internal static CacheKey Invoke() => ControlSettings.VCVIncrement; }
    internal static class Holder092 { internal static void Invoke(object o, ref bool taken) => Monitor.Enter(o, ref taken); internal static void Enter(object o, ref bool taken) => Invoke(o, ref taken); }
    internal static class Holder111 { internal static EventArgs Invoke() => EventArgs.Empty; }
    internal static class Holder1302 { internal static string Invoke(string a, string b, string c) => string.Concat(a, b, c); internal static string Call(string a, string b, string c) => Invoke(a, b, c); internal static string Run(string a, string b, string c) => Invoke(a, b, c); internal static string Concat(string a, string b, string c) => Invoke(a, b, c); internal static string Get(string a, string b, string c) => Invoke(a, b, c); }
    internal static class Holder1382 { internal static Accumulator Invoke() => FlowSettings.TubeDiameter; internal static Accumulator GetValue() => Invoke(); }
    internal static class Holder1392 { internal static string Invoke(ref double d) => d.ToString(); internal static string Call(ref double d) => Invoke(ref d); internal static string Format(ref double d) => Invoke(ref d); }
    internal static class Holder141 { internal static void Invoke(TestStep step, Context context) => step.Context = context; internal static void Call(TestStep step, Context context) => Invoke(step, context); internal static void Apply(TestStep step, Context context) => Invoke(step, context); internal static void Attach(TestStep step, Context context) => Invoke(step, context); internal static void Get(TestStep step, Context context) => Invoke(step, context); }
    internal static class InstanceHolder003 { internal static void Invoke(Control c, Color color) => c.BackColor = color; internal static void Apply(Control c, Color color) => Invoke(c, color); }
    internal static class InstanceHolder0032 { internal static CacheKey Invoke() => ControlSettings.VCVStartValue; }
    internal static class InstanceHolder011 { internal static void Invoke(Control c) => c.BringToFront(); internal static void Call(Control c) => Invoke(c); internal static void Run(Control c) => Invoke(c); internal static void Execute(Control c) => Invoke(c); internal static void Prepare(Control c) => Invoke(c); internal static void Apply(Control c) => Invoke(c); }
    internal static class InstanceHolder0332 { internal static string Invoke(ref int i) => i.ToString(); internal static string Run(ref int i) => Invoke(ref i); internal static string Format(ref int i) => Invoke(ref i); }
    internal static class InstanceHolder0412 { internal static void Invoke(Control.ControlCollection controls, Control c) => controls.Add(c); internal static void Apply(Control.ControlCollection controls, Control c) => Invoke(controls, c); }
    internal static class InstanceHolder0472 { internal static ItemCache<Frame> GetInstance() => ControlHost.GetInstance().FrameRange; internal static ItemCache<Frame> Invoke() => GetInstance(); internal static ItemCache<Frame> Create() => GetInstance(); }
    internal static class InstanceHolder0502 { internal static string Invoke(object o) => o.ToString(); internal static string Call(object o) => Invoke(o); internal static string ToText(object o) => Invoke(o); internal static string Format(object o) => Invoke(o); }
    internal static class InstanceHolder051 { internal static string Invoke(string a, string b) => Path.Combine(a, b); internal static string Call(string a, string b) => Invoke(a, b); }
    internal static class InstanceHolder054 { internal static ItemCache<ChangeNotice> GetInstance() => ControlHost.GetInstance().CalibrationPoints; internal static ItemCache<ChangeNotice> Invoke() => GetInstance(); }
    internal static class InstanceHolder0552 { internal static void Invoke(object o) => Monitor.Exit(o); internal static void Exit(object o) => Invoke(o); }
    internal static class InstanceHolder0612 { internal static DateTime Invoke() => DateTime.Now; internal static DateTime Call() => Invoke(); internal static DateTime Get() => Invoke(); }
    internal static class InstanceHolder0642 { internal static Image Invoke() => new Bitmap(1, 1); internal static Image Get() => Invoke(); }
    internal static class InstanceHolder069 { internal static double Invoke() => CalibrationStore.Offset; internal static double GetValue() => Invoke(); }
    internal static class InstanceHolder0712 { internal static bool Invoke(string a, string b) => a == b; internal static bool Call(string a, string b) => Invoke(a, b); internal static bool Run(string a, string b) => Invoke(a, b); internal static bool AreEqual(string a, string b) => Invoke(a, b); }
    internal static class InstanceHolder076 { internal static Type Invoke(object o) => o.GetType(); internal static Type Call(object o) => Invoke(o); internal static Type Apply(object o) => Invoke(o); }
    internal static class InstanceHolder0832 { internal static void Invoke(Control c, string text) => c.Text = text; internal static void Apply(Control c, string text) => Invoke(c, text); internal static void SetText(Control c, string text) => Invoke(c, text); }
    internal static class InstanceHolder085 { internal static CacheKey Invoke() => AppConfig.VCVMaxCurrent; internal static CacheKey GetValue() => Invoke(); }
    internal static class InstanceHolder094 { internal static Control.ControlCollection Invoke(Control c) => c.Controls; internal static Control.ControlCollection Apply(Control c) => Invoke(c); internal static Control.ControlCollection Run(Control c) => Invoke(c); internal static Control.ControlCollection Call(Control c) => Invoke(c); internal static Control.ControlCollection Get(Control c) => Invoke(c); }
    internal static class InstanceHolder1002 { internal static void Invoke(Control c, Color color) => c.ForeColor = color; internal static void Apply(Control c, Color color) => Invoke(c, color); internal static void SetColor(Control c, Color color) => Invoke(c, color); }
    internal static class InstanceHolder107 { internal static string Invoke(ref bool b) => b.ToString(); internal static string Run(ref bool b) => Invoke(ref b); internal static string ToText(ref bool b) => Invoke(ref b); }
    internal static class InstanceHolder119 { internal static bool Invoke(TestStep step) => step.IsEnabled; internal static bool Call(TestStep step) => Invoke(step); }
    internal static class InstanceHolder1192 { internal static bool Invoke(string a, string b) => a != b; internal static bool Call(string a, string b) => Invoke(a, b); internal static bool Run(string a, string b) => Invoke(a, b); }
    internal static class InstanceHolder128 { internal static int Invoke(Enum e) => Convert.ToInt32(e); internal static int Call(Enum e) => Invoke(e); }
    internal static class InstanceHolder1402 { internal static Context Invoke(TestStep step) => step.Context; internal static Context Get(TestStep step) => Invoke(step); internal static Context Call(TestStep step) => Invoke(step); }
    internal static class ItemReader { internal static T Apply<T>(IList<T> list, int index) => list[index]; internal static T Execute<T>(IList<T> list, int index) => Apply(list, index); }
    internal static class LimitHolder { internal static ItemCache<ChangeNotice> GetInstance() => ControlHost.GetInstance().PressureLimits; internal static ItemCache<CacheKey> Call() => ControlHost.GetInstance().CurrentLimits; }
    internal static class LockFactory { internal static object Invoke() => new object(); internal static object Create() => Invoke(); internal static object Run() => Invoke(); }
    internal static class ProcessDisposer { internal static void Call(IDisposable d) => d.Dispose(); internal static void Apply(IDisposable d) => Call(d); }
    internal static class SingletonHolder027 { internal static string Invoke(string s) => s.ToUpper(); internal static string Call(string s) => Invoke(s); internal static string Apply(string s) => Invoke(s); internal static string Normalize(string s) => Invoke(s); }
    internal static class SingletonHolder0332 { internal static ContentAlign GetInstance() => ControlHost.GetInstance().Alignment; internal static ContentAlign Call() => GetInstance(); }
    internal static class SingletonHolder0522 { internal static DialogResult Invoke(Form f) => f.ShowDialog(); internal static DialogResult Call(Form f) => Invoke(f); internal static DialogResult Run(Form f) => Invoke(f); internal static DialogResult Execute(Form f) => Invoke(f); internal static DialogResult Show(Form f) => Invoke(f); }
    internal static class SingletonHolder055 { internal static double Invoke(string s) => double.Parse(s); }
    internal static class SingletonHolder065 { internal static Label2 Invoke() => FlowSettings.AveragingPeriod; internal static Label2 GetValue() => Invoke(); }
    internal static class SingletonHolder0742 { internal static string Invoke(string s) => s.Trim(); internal static string Call(string s) => Invoke(s); }
    internal static class SingletonHolder075 { internal static Exception Create(string message) => new Exception(message); internal static Exception Invoke(string message) => Create(message); }
    internal static class SingletonHolder0772 { internal static Type Invoke(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle); internal static Type Call(RuntimeTypeHandle handle) => Invoke(handle); internal static Type Run(RuntimeTypeHandle handle) => Invoke(handle); }
    internal static class SingletonHolder0892 { internal static bool Invoke(string path) => File.Exists(path); internal static bool Exists(string path) => Invoke(path); }
    internal static class SingletonHolder0902 { internal static List<string> Invoke() => new List<string>(); internal static List<string> Call() => Invoke(); }
    internal static class SingletonHolder093 { internal static ChangeNotice Invoke() => ControlSettings.PressureTol; }
    internal static class SingletonHolder1162 { internal static Label2 Invoke() => ControlSettings.PressureStabTime; }
    internal static class SingletonHolder119 { internal static string Invoke(ref double d, string format) => d.ToString(format); internal static string ToText(ref double d, string format) => Invoke(ref d, format); }
    internal static class SingletonHolder1332 { internal static bool Invoke(Type a, Type b) => a == b; internal static bool Call(Type a, Type b) => Invoke(a, b); }
    internal static class SingletonHolder146 { internal static string Invoke(ref uint u) => u.ToString(); internal static string Call(ref uint u) => Invoke(ref u); internal static string Format(ref uint u) => Invoke(ref u); internal static string Run(ref uint u) => Invoke(ref u); internal static string Get(ref uint u) => Invoke(ref u); }
    internal static class StaticHolder47 { internal static void Invoke(Control c, Point p) => c.Location = p; internal static void Apply(Control c, Point p) => Invoke(c, p); }
    internal static class StaticHolder53 { internal static int Invoke(ref Point p) => p.Y; internal static int Get(ref Point p) => Invoke(ref p); }
    internal static class TextLength { internal static int Invoke(string s) => s.Length; internal static int Call(string s) => Invoke(s); }
}
