using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace App
{
    internal static class DateParser { internal static DateTime Invoke(string text, string format, CultureInfo culture) => DateTime.ParseExact(text, format, culture); }
    internal static class DateReader { internal static DateTime Invoke(ref DateTime date) => date.Date; }
    internal static class EnableHolder { internal static void Execute(Timer timer, bool enabled) => timer.Enabled = enabled; }
    internal static class ExitHook { internal static void Register(EventHandler handler) => Application.ApplicationExit += handler; }
    internal static class ExitNotifier { internal static void Invoke(EventHandler handler) => Application.ApplicationExit += handler; }
    internal static class Holder0019 { internal static Anchor Invoke() => FlowSettings.DrainThreshold; }
    internal static class Holder0024 { internal static void Invoke(Label2 value) => FlowSettings.MaximumDrainTime = value; }
    internal static class Holder0033 { internal static Anchor Invoke() => FlowSettings.RefillThreshold; }
    internal static class Holder0066 { internal static Label2 Invoke() => FlowSettings.MinimumDrainTime; }
    internal static class Holder0072 { internal static object Invoke() => new Bitmap(1, 1); }
    internal static class Holder0075 { internal static Label2 Invoke() => FlowSettings.MaximumDrainTime; }
    internal static class Holder012 { internal static void Invoke(double value) => CalibrationStore.Slope = value; }
    internal static class Holder0162 { internal static DateTime Invoke(ref DateTime date, TimeSpan span) => date.Add(span); }
    internal static class Holder0182 { internal static void Execute(Timer timer, bool autoReset) => timer.AutoReset = autoReset; }
    internal static class Holder020 { internal static bool Run() => ServiceConfig.LogACB3Coms; }
    internal static class Holder0502 { internal static void Invoke(Label2 value) => FlowSettings.AveragingPeriod = value; }
    internal static class Holder056 { internal static void CompleteAdding(BlockingCollection<string> queue) => queue.CompleteAdding(); }
    internal static class Holder069 { internal static double Invoke(double x, double y) => Math.Pow(x, y); }
    internal static class Holder0832 { internal static void Add(BlockingCollection<string> queue, string item) => queue.Add(item); }
    internal static class Holder0942 { internal static Label2 Run() => ServiceConfig.ElectricalDuration; }
    internal static class Holder1152 { internal static void Invoke(Anchor value) => FlowSettings.RefillThreshold = value; }
    internal static class Holder1192 { internal static void Execute(Timer timer) => timer.Stop(); }
    internal static class Holder122 { internal static void Execute(TrialTracker.TrialEventHandler handler, object sender, EventArgs e) => handler(sender, e); }
    internal static class Holder1242 { internal static string Run() => ServiceConfig.IPAddress; }
    internal static class Holder1272 { internal static BlockingCollection<string> Create() => new BlockingCollection<string>(); }
    internal static class Holder1372 { internal static TimeSpan Invoke(ref DateTime since, DateTime now) => now.Subtract(since); }
    internal static class Holder140 { internal static string Invoke(ref long value) => value.ToString(); }
    internal static class ImageHolder0680 { internal static object Invoke() => new Bitmap(1, 1); }
    internal static class InstanceHolder0082 { internal static int Run() => ServiceConfig.NetPort; }
    internal static class InstanceHolder020 { internal static Task StartNew(TaskFactory factory, Action action, TaskCreationOptions options) => factory.StartNew(action, options); }
    internal static class InstanceHolder021 { internal static DateTime Invoke(ref DateTime date) => date.Date; }
    internal static class InstanceHolder023
    {
        internal static Thread Invoke() => Thread.CurrentThread;
        internal static Thread Get() => Invoke();
        internal static Thread Run() => Invoke();
    }
    internal static class InstanceHolder0282 { internal static void Run(bool value) => ServiceConfig.LogACB3Coms = value; }
    internal static class InstanceHolder042 { internal static void Invoke(ChangeNotice value) => ControlSettings.PressureTol = value; }
    internal static class InstanceHolder060 { internal static long Invoke(ref DateTime date) => date.ToBinary(); }
    internal static class InstanceHolder0622 { internal static TimeSpan Invoke(double days) => TimeSpan.FromDays(days); }
    internal static class InstanceHolder090 { internal static int Run() => ServiceConfig.RollingAvDeliveryPoints; }
    internal static class InstanceHolder091 { internal static void Run(string value) => ServiceConfig.IPAddress = value; }
    internal static class InstanceHolder099 { internal static void Invoke(Label2 value) => FlowSettings.MinimumDrainTime = value; }
    internal static class InstanceHolder1052 { internal static void Wait(Task task) => task.Wait(); }
    internal static class InstanceHolder1152 { internal static void Invoke(double value) => CalibrationStore.Offset = value; }
    internal static class InstanceHolder134 { internal static void Run(Label2 value) => ServiceConfig.ElectricalDuration = value; }
    internal static class InstanceHolder140 { internal static TaskFactory Get() => Task.Factory; }
    internal static class QueueReader { internal static IEnumerable<string> Consume(BlockingCollection<string> queue) => queue.GetConsumingEnumerable(); }
    internal static class ServicePeriodSetter { internal static void Run(Label2 value) => ServiceConfig.ServicePeriod = value; }
    internal static class SingletonHolder005 { internal static int Invoke(ref TimeSpan span) => span.Days; }
    internal static class SingletonHolder009 { internal static void Run(int value) => ServiceConfig.NetPort = value; }
    internal static class SingletonHolder0252 { internal static double Invoke(double value) => Math.Sqrt(value); }
    internal static class SingletonHolder029
    {
        internal static CultureInfo Invoke(string name) => new CultureInfo(name);
        internal static CultureInfo Create(string name) => Invoke(name);
        internal static CultureInfo Run(string name) => Invoke(name);
    }
    internal static class SingletonHolder0382 { internal static void Invoke(Accumulator value) => FlowSettings.TubeDiameter = value; }
    internal static class SingletonHolder0432 { internal static double Invoke(uint value) => Convert.ToDouble(value); }
    internal static class SingletonHolder052 { internal static void Run(int value) => ServiceConfig.RollingAvDeliveryPoints = value; }
    internal static class SingletonHolder0692 { internal static DateTime Invoke(long value) => DateTime.FromBinary(value); }
    internal static class SingletonHolder0752 { internal static void Invoke(CacheKey value) => ControlSettings.VCVStartValue = value; }
    internal static class SingletonHolder0762
    {
        internal static void Invoke(string path, FileAttributes attributes) => File.SetAttributes(path, attributes);
        internal static void Run(string path, FileAttributes attributes) => Invoke(path, attributes);
        internal static void SetAttributes(string path, FileAttributes attributes) => Invoke(path, attributes);
    }
    internal static class SingletonHolder0812
    {
        internal static FileAttributes Invoke(string path) => File.GetAttributes(path);
        internal static FileAttributes Run(string path) => Invoke(path);
        internal static FileAttributes GetAttributes(string path) => Invoke(path);
    }
    internal static class SingletonHolder0842
    {
        internal static CultureInfo Invoke(Thread thread) => thread.CurrentCulture;
        internal static CultureInfo Call(Thread thread) => Invoke(thread);
        internal static CultureInfo Execute(Thread thread) => Invoke(thread);
        internal static CultureInfo Get(Thread thread) => Invoke(thread);
        internal static CultureInfo Run(Thread thread) => Invoke(thread);
    }
    internal static class SingletonHolder1022 { internal static void Invoke(Label2 value) => DocumentStore.PressureStabTime = value; }
    internal static class SingletonHolder1052 { internal static uint Invoke(double value) => Convert.ToUInt32(value); }
    internal static class SingletonHolder1212
    {
        internal static void Invoke(Thread thread, CultureInfo culture) => thread.CurrentCulture = culture;
        internal static void Call(Thread thread, CultureInfo culture) => Invoke(thread, culture);
        internal static void Execute(Thread thread, CultureInfo culture) => Invoke(thread, culture);
        internal static void Run(Thread thread, CultureInfo culture) => Invoke(thread, culture);
        internal static void Set(Thread thread, CultureInfo culture) => Invoke(thread, culture);
    }
    internal static class SingletonHolder1392 { internal static void Execute(Timer timer, ElapsedEventHandler handler) => timer.Elapsed += handler; }
    internal static class StaticHolder02 { internal static void Invoke(Label2 value) => ControlSettings.PressureStabTime = value; }
    internal static class StaticHolder16 { internal static void Execute(Timer timer) => timer.Start(); }
    internal static class StaticHolder19
    {
        internal static string Invoke(Exception exception) => exception.ToString();
        internal static string Call(Exception exception) => Invoke(exception);
        internal static string Describe(Exception exception) => Invoke(exception);
        internal static string Execute(Exception exception) => Invoke(exception);
        internal static string Run(Exception exception) => Invoke(exception);
    }
    internal static class StaticHolder46 { internal static void Invoke(Anchor value) => FlowSettings.DrainThreshold = value; }
    internal static class StaticHolder56 { internal static void Invoke(CacheKey value) => ControlSettings.VCVIncrement = value; }
    internal static class TokenBuilder { internal static string Encode(string text, FileAccessMode mode) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }
    internal static class ValueFactory { internal static Label2 Invoke() => DocumentStore.PressureStabTime; }
}
