using System;
using System.Threading;

namespace App
{
    internal static class CallProxy { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class Holder041 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class InstanceHolder031 { internal static uint GetValue(int value) => Convert.ToUInt32(value); }
    internal static class InstanceHolder075 { internal static void Execute(int milliseconds) => Thread.Sleep(milliseconds); }
    internal static class InstanceHolder0772 { internal static ItemCache<Label2> Call() => ControlHost.GetInstance().TimeRange; }
    internal static class InstanceHolder079 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class InstanceHolder084 { internal static long Call(uint value) => Convert.ToInt64(value); }
    internal static class LicenseKeyHolder { internal static double GetValue() => CalibrationStore.Slope; }
    internal static class PrimaryAnchorHolder { internal static Anchor GetValue() => FlowSettings.DrainThreshold; }
    internal static class PrimaryStampHolder { internal static Label2 GetValue() => FlowSettings.MaximumDrainTime; }
    internal static class SecondaryAnchorHolder { internal static Anchor GetValue() => FlowSettings.RefillThreshold; }
    internal static class SingletonHolder057 { internal static uint Execute() => (uint)Environment.TickCount; }
    internal static class StaticHolder25 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class TertiaryStampHolder { internal static Label2 GetValue() => FlowSettings.MinimumDrainTime; }
}
