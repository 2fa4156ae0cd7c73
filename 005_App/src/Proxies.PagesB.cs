using System;
using System.Drawing;
using System.Windows.Forms;
using AxWMPLib;

namespace App
{
    internal sealed class BindingFieldStyle { internal static readonly BindingFieldStyle Instance = new BindingFieldStyle(); }
    internal sealed class ChangeFieldStyle { internal static readonly ChangeFieldStyle Instance = new ChangeFieldStyle(); }
    internal static class ChildIndexSetter { internal static void Invoke(Control.ControlCollection controls, Control c, int index) => controls.SetChildIndex(c, index); }
    internal static class ControlFactory { internal static Bitmap Create(Image image) => new Bitmap(image); }
    internal sealed class EnumFieldStyle { internal static readonly EnumFieldStyle Instance = new EnumFieldStyle(); }
    internal static class HintKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class Holder0402 { internal static void Invoke(WmpControls controls) => controls.play(); }
    internal static class Holder0552 { internal static void Invoke(PressureSignal signal, ChangeNotice demand) => signal.RailPressureDemand = demand; }
    internal static class Holder105 { internal static void Invoke(Bitmap bitmap, Color color) => bitmap.MakeTransparent(color); }
    internal static class Holder1292 { internal static void Run(IMessageFilter filter) => Application.AddMessageFilter(filter); }
    internal static class Holder142 { internal static void Run(IMessageFilter filter) => Application.RemoveMessageFilter(filter); }
    internal static class InstanceHolder010 { internal static void Invoke(KeyPressEventArgs e, bool handled) => e.Handled = handled; }
    internal static class InstanceHolder088 { internal static void Invoke(WmpControls controls) => controls.stop(); }
    internal static class InstanceHolder0922 { internal static void Invoke(WmpSettings settings, bool autoStart) => settings.autoStart = autoStart; }
    internal static class InstanceHolder100 { internal static string Format(ref uint value, string format) => value.ToString(format); }
    internal static class InstanceHolder123 { internal static void Invoke(AxWindowsMediaPlayer player) => player.close(); }
    internal static class InstanceHolder129 { internal static Color Invoke(Bitmap bitmap, int x, int y) => bitmap.GetPixel(x, y); }
    internal sealed class KeyFieldStyle { internal static readonly KeyFieldStyle Instance = new KeyFieldStyle(); }
    internal static class LabelKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal sealed class LowerLimitStyle { internal static readonly LowerLimitStyle Instance = new LowerLimitStyle(); }
    internal static class MenuKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class MessageCode { internal static int Run(ref Message m) => m.Msg; }
    internal static class PathKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class PlayerControls { internal static WmpControls Invoke(AxWindowsMediaPlayer player) => player.Ctlcontrols; }
    internal static class PressureSetpoint { internal static ChangeNotice Call() => ControlHost.GetInstance().CurrentItem.Primary.Target; }
    internal static class PrimaryImages { internal static Image[] Images { get; } = new Image[0]; }
    internal static class ReadOnlySetter { internal static void Invoke(TextBoxBase box, bool readOnly) => box.ReadOnly = readOnly; }
    internal static class RichTextBoxFactory { internal static RichTextBox Call() => new RichTextBox(); }
    internal static class SingletonHolder0932 { internal static int ToInt(double value) => Convert.ToInt32(value); }
    internal static class SingletonHolder0942 { internal static void Call(ControlHost.LabelsPart messages) => TrialState2.Messages = messages; }
    internal static class SingletonHolder1092 { internal static DateTime Call(ref DateTime d) => d.Date; }
    internal static class SingletonHolder1382 { internal static void Invoke(Form form) => form.Show(); }
    internal static class SpareImages { internal static Image[] Images { get; } = new Image[0]; }
    internal static class StartImages { internal static Image[] Images { get; } = new Image[0]; }
    internal static class StateSwitch { internal static void Run(bool playing) => AppState.MediaPlaying = playing; }
    internal static class StaticHolder01 { internal static Color Call() => Color.Orange; }
    internal static class StatusKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal static class StopImages { internal static Image[] Images { get; } = new Image[0]; }
    internal static class TextBoxFactory { internal static RichTextBox Call() => new RichTextBox(); }
    internal sealed class TextFieldStyle { internal static readonly TextFieldStyle Instance = new TextFieldStyle(); }
    internal static class ToolKeys { internal static Image[] Key { get; } = new Image[0]; }
    internal sealed class UpperLimitStyle { internal static readonly UpperLimitStyle Instance = new UpperLimitStyle(); }
}
