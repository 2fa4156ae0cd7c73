using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Torvomex.Library.CodeGen;

namespace App
{
    internal static class ActivityCheck { internal static bool Invoke(CalibrationController c) => c.AbortCal; }
    internal static class CloseHolder { internal static void Call(RegistryKey key) => key.Close(); }
    internal static class CodeCharGetter { internal static char Invoke(RequestBase r) => r.ISACode; }
    internal static class CountReader { internal static int Invoke(ICollection<int> keys) => keys.Count; }
    internal static class DefaultTextHolder { internal static string Invoke() => string.Empty; }
    internal static class ErrorInvoker { internal static void Raise(CalibrationController.ErrorHandler h, object sender, EventArgs e) => h(sender, e); }
    internal static class ExpectedInjectorCount { internal static uint Call() => AppState.Counter; }
    internal static class Holder015 { internal static CalibrationController.DeviceKind Invoke(CalibrationController c) => c.CalibrationDevice; }
    internal static class Holder0312 { internal static void Invoke(CalibrationController c, double value) => c.LowerValue = value; }
    internal static class Holder0352 { internal static Screen Call() => Screen.PrimaryScreen; }
    internal static class Holder055 { internal static void Invoke(RequestBase r, double value) => r.machineDeliveryOffset = value; }
    internal static class Holder0592 { internal static void Invoke(ExportRequestBase r, bool value) => r.useOffsetDelivery = value; }
    internal static class Holder063 { internal static void Invoke(CodeResult r, int value) => r.Row = value; }
    internal static class Holder079 { internal static void Invoke(PressureSignal p, int value) => p.ErrorNumber = value; }
    internal static class Holder0802 { internal static CacheKey Invoke() => PumpSettings.VCVCurrentMin; }
    internal static class Holder0822 { internal static void Execute(StreamWriter w, string text) => w.WriteLine(text); }
    internal static class Holder0862 { internal static string Invoke(CodeResult r) => r.Remark; }
    internal static class Holder0892 { internal static void Invoke(CodeResult r, errorEnums value) => r.Error = value; }
    internal static class Holder090 { internal static string Invoke(RequestBase r) => r.logPath; }
    internal static class Holder0922 { internal static void Call(StringBuilder sb) => sb.Clear(); }
    internal static class Holder099 { internal static void Invoke(ExportRequestBase r, char value) => r.ISACode = value; }
    internal static class Holder1052 { internal static void Invoke(IStepIdentity item, uint value) => item.RunCost = value; }
    internal static class Holder114 { internal static double Invoke(CalibrationController c) => c.LowerValue; }
    internal static class Holder1342 { internal static void Invoke(ExportRequestBase r, List<string> value) => r.injRefList = value; }
    internal static class HostInfo { internal static string Invoke() => Environment.NewLine; }
    internal static class InjectorListGetter { internal static List<string> Invoke(RequestBase r) => r.injRefList; }
    internal static class InstanceHolder0012 { internal static void Call(RegistryKey key, string name, string value) => key.SetValue(name, value); }
    internal static class InstanceHolder0052 { internal static double[] Invoke(ExportResult r) => r.Values; }
    internal static class InstanceHolder008 { internal static int Invoke(ExportResult r) => r.Row; }
    internal static class InstanceHolder0122 { internal static void Invoke(RequestBase r, bool value) => r.useOffsetDelivery = value; }
    internal static class InstanceHolder0422 { internal static errorEnums Invoke(CodeResult r) => r.Error; }
    internal static class InstanceHolder044 { internal static Dictionary<int, List<PageSource.Charge>> Invoke() => new Dictionary<int, List<PageSource.Charge>>(); }
    internal static class InstanceHolder045 { internal static double Invoke(RequestBase r) => r.machineDeliveryOffset; }
    internal static class InstanceHolder072 { internal static ChangeNotice Invoke(PressureSignal p) => p.RailPressureDemand; }
    internal static class InstanceHolder083 { internal static void Invoke(RequestBase r, specialFuncEnums value) => r.specialFunction = value; }
    internal static class InstanceHolder0842 { internal static void Invoke(CalibrationController c, double value) => c.UpperValue = value; }
    internal static class InstanceHolder1102 { internal static void Invoke(CalibrationController c, bool value) => c.AbortCal = value; }
    internal static class InstanceHolder1252 { internal static Cell2[,] Invoke(int rows, int columns) => new Cell2[rows, columns]; }
    internal static class InstanceHolder127 { internal static string Invoke(ExportResult r) => r.ExtendedCode; }
    internal static class InstanceHolder130 { internal static void Raise(PressureSignal.FaultedHandler h) => h(); }
    internal static class InstanceHolder1322 { internal static string Invoke(CodeResult r) => r.Code; }
    internal static class InstanceHolder137 { internal static int Invoke(StringBuilder sb, int capacity) => sb.EnsureCapacity(capacity); }
    internal static class InstanceHolder1432 { internal static bool Invoke(RequestBase r) => r.useOffsetDelivery; }
    internal static class LargestKey { internal static int Invoke(IEnumerable<int> keys) => keys.Max(); }
    internal static class ListIndexer { internal static T Call<T>(IList<T> list, int index) => list[index]; }
    internal static class LogPathSetter { internal static void Invoke(RequestBase r, string value) => r.logPath = value; }
    internal static class LogProxy { internal static void Invoke(string message, string category) => Trace.WriteLine(message, category); }
    internal static class OffsetSetter { internal static void Invoke(ExportRequestBase r, double value) => r.machineDeliveryOffset = value; }
    internal static class ResultCodeGetter { internal static string Invoke(ExportResult r) => r.Code; }
    internal static class ResultTextGetter { internal static string Invoke(ExportResult r) => r.Remark; }
    internal static class ResultValueGetter { internal static char Invoke(ExportResult r) => r.Grade; }
    internal static class ResultValueSetter { internal static void Invoke(CodeResult r, double[] value) => r.Values = value; }
    internal static class RowGetter { internal static int Invoke(CodeResult r) => r.Row; }
    internal static class ScreenBounds { internal static Rectangle Invoke(Screen screen) => screen.Bounds; }
    internal static class SecondCodeGetter { internal static string Invoke(CodeResult r) => r.ExtendedCode; }
    internal static class SingletonHolder004 { internal static void Call(IDisposable d) => d.Dispose(); }
    internal static class SingletonHolder0172 { internal static RegistryKey Call(RegistryKey key, string name, bool writable) => key.OpenSubKey(name, writable); }
    internal static class SingletonHolder0192 { internal static char Invoke(CodeResult r) => r.Grade; }
    internal static class SingletonHolder020 { internal static void Invoke(CodeResult r, string value) => r.Remark = value; }
    internal static class SingletonHolder028 { internal static void Invoke(ExportRequestBase r, string value) => r.logPath = value; }
    internal static class SingletonHolder032 { internal static void Execute(Dictionary<int, List<PageSource.Charge>> d) => d.Clear(); }
    internal static class SingletonHolder040 { internal static void Execute(StreamWriter w) => w.Close(); }
    internal static class SingletonHolder041 { internal static void Invoke(CodeResult r, string value) => r.Message = value; }
    internal static class SingletonHolder067 { internal static int Call(int a, int b) => Math.Max(a, b); }
    internal static class SingletonHolder073 { internal static bool Invoke(string s) => string.IsNullOrEmpty(s); }
    internal static class SingletonHolder0802 { internal static char Invoke(string s, int index) => s[index]; internal static char Call(string s, int index) => Invoke(s, index); }
    internal static class SingletonHolder0832 { internal static void Invoke(RequestBase r, char value) => r.ISACode = value; }
    internal static class SingletonHolder102 { internal static void Invoke(CodeResult r, string value) => r.ExtendedCode = value; }
    internal static class SingletonHolder110 { internal static void Invoke(CodeResult r, string value) => r.Code = value; }
    internal static class SingletonHolder1122 { internal static void Invoke(RequestBase r, List<string> value) => r.injRefList = value; }
    internal static class SingletonHolder127 { internal static errorEnums Invoke(ExportResult r) => r.Error; }
    internal static class SingletonHolder136 { internal static void Raise(CalibrationController.StoppedHandler h, object sender, EventArgs e) => h(sender, e); }
    internal static class SingletonHolder1362 { internal static void Raise(PressureSignal.ChangedHandler h) => h(); }
    internal static class SingletonHolder141 { internal static void Raise(CalibrationController.FinishedHandler h, object sender, EventArgs e) => h(sender, e); }
    internal static class SingletonHolder145 { internal static void Invoke(CodeResult r, char value) => r.Grade = value; }
    internal static class SingletonHolder1452 { internal static void Raise(CalibrationController.StatusMessageHandler h, object sender, CalibrationController.StatusArgs e) => h(sender, e); }
    internal static class StaticHolder35 { internal static List<PageSource.Charge> Invoke() => new List<PageSource.Charge>(); }
    internal static class ValueReader { internal static double Invoke(CalibrationController c) => c.UpperValue; }
    internal static class ValuesGetter { internal static double[] Invoke(CodeResult r) => r.Values; }
    internal static class WriterOpener { internal static StreamWriter Invoke(string path, bool append) => new StreamWriter(path, append); }
}
