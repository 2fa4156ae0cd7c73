using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App
{
    internal static class AddImages { internal static Image[] Frames => new Image[0]; }
    internal static class BackKey { internal static Image[] Value => new Image[0]; }
    internal static class ButtonImages { internal static Image[] Images => new Image[0]; }
    internal static class ChoiceChangedInvoker { internal static void Apply(QuestionForm.ChoiceGroup.ChoiceChangedHandler handler, object sender, QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => handler(sender, e); }
    internal static class DefaultRanges { internal static ItemCache<ChangeNotice> SecondaryRange => ControlHost.GetInstance().PressureRange; }
    internal static class DeleteImages { internal static Image[] Frames => new Image[0]; }
    internal static class FooterImages { internal static Image Footer => new Bitmap(1, 1); }
    internal static class ForwardKeys { internal static Image[] Key => new Image[0]; }
    internal static class Hardware
    {
        internal static class PrimarySensor { internal static bool Present => ControlHost.GetInstance().IsPrimaryReady(); }
        internal static class SecondarySensor { internal static bool Present => ControlHost.GetInstance().IsSecondaryReady(); }
    }
    internal static class Holder052 { internal static bool Apply(Control.ControlCollection controls, Control c) => controls.Contains(c); }
    internal static class Holder074 { internal static ItemCache<Label2> Invoke() => ControlHost.GetInstance().TimeRange; }
    internal static class Holder1202 { internal static void Apply(Control.ControlCollection controls, Control c) => controls.Remove(c); }
    internal static class Holder1262 { internal static string Invoke(string format, int i) => string.Format(format, i); }
    internal static class InstanceHolder055 { internal static string Apply(TestStep step) => step.Label; }
    internal static class ItemAdder { internal static int Apply(ComboBox.ObjectCollection items, object item) => items.Add(item); }
    internal static class ItemAppender { internal static void Apply<T>(IList<T> list, T item) => list.Add(item); }
    internal static class ItemRemover { internal static void Apply<T>(IList<T> list, int index) => list.RemoveAt(index); }
    internal static class ItemWriter { internal static void Apply<T>(IList<T> list, int index, T item) => list[index] = item; }
    internal static class ItemsAdder { internal static int Apply(ComboBox.ObjectCollection items, object item) => items.Add(item); }
    internal static class ItemsClearer { internal static void Apply(ComboBox.ObjectCollection items) => items.Clear(); }
    internal static class ListFlagSetter { internal static void Apply(ListControl c, bool value) => c.FormattingEnabled = value; }
    internal static class ListStateStore { internal static bool Apply(Control c) => c.Focus(); }
    internal static class MoveDownImages { internal static Image[] Frames => new Image[0]; }
    internal static class MoveUpImages { internal static Image[] Frames => new Image[0]; }
    internal static class NavigationImages { internal static Image Next => new Bitmap(1, 1); }
    internal static class NextKey { internal static Image[] Value => new Image[0]; }
    internal static class NumberParser { internal static int Parse(string s) => int.Parse(s); }
    internal static class PageDownKeys { internal static Image[] Key => new Image[0]; }
    internal static class PageUpKeys { internal static Image[] Key => new Image[0]; }
    internal static class RangeAdder { internal static void Apply(Control.ControlCollection controls, Control[] items) => controls.AddRange(items); }
    internal static class RemainingCycleImages { internal static Image[] Value => new Image[0]; }
    internal static class SampleCounter { internal static uint Apply(TestStep step) => step.RunCost; }
    internal static class SecondaryGaugeImages { internal static Image[] Images => new Image[0]; }
    internal static class SelectedCycleImages { internal static Image[] Value => new Image[0]; }
    internal static class SingletonHolder0282 { internal static Font Invoke(string family, float size) => new Font(family, size); }
    internal static class SingletonHolder033 { internal static ItemCache<ChangeNotice> Invoke() => ControlHost.GetInstance().PressureRange; }
    internal static class SingletonHolder038 { internal static void Apply(ListControl c, object source) => c.DataSource = source; }
    internal static class SingletonHolder0392 { internal static bool Apply(QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => e.Changeable; }
    internal static class SingletonHolder083 { internal static void Apply(ListBox c, int height) => c.ItemHeight = height; }
    internal static class SingletonHolder0972 { internal static ItemCache<Dimension> Invoke() => ControlHost.GetInstance().VolumeRange; }
    internal static class SingletonHolder1042 { internal static void Apply(Control c, Padding padding) => c.Padding = padding; }
    internal static class SingletonHolder1152 { internal static bool Apply(TestStep step) => step.IsAllowed; }
    internal static class SingletonHolder1432 { internal static bool Invoke() => AppState.HasContainer; }
    internal static class StandardCycleImages { internal static Image[] Value => new Image[0]; }
    internal static class StaticHolder36 { internal static int Apply(QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => e.ListIndex; }
    internal static class StaticHolder52 { internal static bool Apply(QuestionForm.ChoiceGroup.ChoiceChangedEventArgs e) => e.Choice; }
    internal static class TimeGaugeImages { internal static Image[] Images => new Image[0]; }
}
