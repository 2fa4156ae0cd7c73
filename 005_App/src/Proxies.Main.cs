using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace App
{
    internal static class ClientPointHolder { internal static Point Invoke(Control c, Point p) => c.PointToClient(p); internal static Point Get(Control c, Point p) => Invoke(c, p); }
    internal static class ControlKeyCheck { internal static bool Invoke(KeyEventArgs e) => e.Control; }
    internal static class CursorPositionHolder { internal static Point Get() => Cursor.Position; }
    internal static class Holder004 { internal static void Invoke(bool b) => Application.SetCompatibleTextRenderingDefault(b); }
    internal static class Holder023 { internal static void Invoke() => Application.EnableVisualStyles(); }
    internal static class Holder0602 { internal static bool Invoke(KeyEventArgs e) => e.Handled; }
    internal static class Holder0632 { internal static bool Invoke(KeyEventArgs e) => e.Shift; }
    internal static class Holder096 { internal static Image Get() => new Bitmap(1, 1); }
    internal static class Holder1092 { internal static bool Invoke(KeyEventArgs e) => e.Alt; }
    internal static class InstanceHolder0162 { internal static void Invoke(System.Windows.Forms.Timer timer) => timer.Start(); }
    internal static class InstanceHolder086 { internal static Point Invoke(Control c) => c.Location; }
    internal static class InstanceHolder1032 { internal static Mutex Invoke(bool initiallyOwned, string name, ref bool createdNew) => new Mutex(initiallyOwned, name, out createdNew); }
    internal static class InstanceHolder117 { internal static string Get(ref System.DateTime d) => d.ToShortTimeString(); }
    internal static class KeyCodeReader { internal static Keys Invoke(KeyEventArgs e) => e.KeyCode; }
    internal static class KeyDispatcher { internal static void Invoke(KeyEventArgs e, bool suppress) => e.SuppressKeyPress = suppress; }
    internal static class ScreenPointHolder { internal static Point Get(Control c, Point p) => c.PointToScreen(p); }
    internal static class SingletonHolder0622 { internal static void Invoke(Control c, Control parent) => c.Parent = parent; }
    internal static class StaticHolder07 { internal static void Invoke(Form form) => Application.Run(form); }
}
