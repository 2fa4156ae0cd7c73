using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace App
{
    internal static class AuditPolicy
    {
        internal static bool Invoke(Control c) => c.Visible;
        internal static bool Call(Control c) => Invoke(c);
        internal static bool Confirm(Control c) => Invoke(c);
        internal static bool Run(Control c) => Invoke(c);
    }

    internal static class AutoScaleModeSetter
    {
        internal static void Invoke(ContainerControl c, AutoScaleMode mode) => c.AutoScaleMode = mode;
        internal static void Call(ContainerControl c, AutoScaleMode mode) => Invoke(c, mode);
        internal static void Run(ContainerControl c, AutoScaleMode mode) => Invoke(c, mode);
    }

    internal static class AutoScrollSetter
    {
        internal static void Invoke(Control c, bool performLayout) => c.ResumeLayout(performLayout);
        internal static void Apply(Control c, bool performLayout) => Invoke(c, performLayout);
        internal static void Call(Control c, bool performLayout) => Invoke(c, performLayout);
        internal static void Run(Control c, bool performLayout) => Invoke(c, performLayout);
    }

    internal static class BackgroundLayout
    {
        internal static void Invoke(Control c, ImageLayout layout) => c.BackgroundImageLayout = layout;
        internal static void Apply(Control c, ImageLayout layout) => Invoke(c, layout);
    }

    internal static class BorderStyleSetter
    {
        internal static void Invoke(TextBoxBase box, BorderStyle style) => box.BorderStyle = style;
        internal static void Apply(TextBoxBase box, BorderStyle style) => Invoke(box, style);
    }

    internal static class CaptionSetter
    {
        internal static void Invoke(Control c, string name) => c.Name = name;
        internal static void Apply(Control c, string name) => Invoke(c, name);
        internal static void Call(Control c, string name) => Invoke(c, name);
        internal static void Run(Control c, string name) => Invoke(c, name);
    }

    internal static class CheckedSetter
    {
        internal static void Invoke(Control c, bool autoSize) => c.AutoSize = autoSize;
        internal static void Apply(Control c, bool autoSize) => Invoke(c, autoSize);
    }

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

    internal static class DesignModeChecker
    {
        internal static bool Invoke(Control c) => c.Site?.DesignMode != true;
        internal static bool Call(Control c) => Invoke(c);
        internal static bool IsRuntime(Control c) => Invoke(c);
    }

    internal static class ErrorKeys
    {
        internal static Image[] Images { get; } = new Image[0];
        internal static Image[] Key => Images;
    }

    internal static class FlagSetter
    {
        internal static void Apply(Control c, bool causesValidation) => c.CausesValidation = causesValidation;
    }

    internal static class FontFactory
    {
        internal static Font Invoke(string family, float size, FontStyle style, GraphicsUnit unit, byte charSet) => new Font(family, size, style, unit, charSet);
        internal static Font Call(string family, float size, FontStyle style, GraphicsUnit unit, byte charSet) => Invoke(family, size, style, unit, charSet);
        internal static Font Run(string family, float size, FontStyle style, GraphicsUnit unit, byte charSet) => Invoke(family, size, style, unit, charSet);
    }

    internal static class HeaderImages
    {
        internal static Image LeftImage { get; } = new Bitmap(1, 1);
        internal static Image Logo { get; } = new Bitmap(1, 1);
        internal static Image RightImage { get; } = new Bitmap(1, 1);
        internal static Image Title { get; } = new Bitmap(1, 1);
    }

    internal static class Holder0172
    {
        internal static void Invoke(BaseForm2 view, bool disposing) => view.DisposeBase(disposing);
        internal static void Call(BaseForm2 view, bool disposing) => Invoke(view, disposing);
        internal static void Run(BaseForm2 view, bool disposing) => Invoke(view, disposing);
    }

    internal static class Holder021
    {
        internal static void Invoke(UserControl c, EventHandler handler) => c.Load += handler;
        internal static void Call(UserControl c, EventHandler handler) => Invoke(c, handler);
        internal static void Run(UserControl c, EventHandler handler) => Invoke(c, handler);
    }

    internal static class Holder0382
    {
        internal static void Invoke(PictureBox box, Image image) => box.ErrorImage = image;
    }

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

    internal static class Holder0562
    {
        internal static void Apply(Control c, ContextMenuStrip menu) => c.ContextMenuStrip = menu;
    }

    internal static class Holder0712
    {
        internal static Label Invoke() => new Label();
        internal static Label Call() => Invoke();
        internal static Label Run() => Invoke();
    }

    internal static class Holder093
    {
        internal static Image Invoke() => SystemIcons.Warning.ToBitmap();
        internal static Image Call() => Invoke();
        internal static Image Run() => Invoke();
    }

    internal static class Holder0952
    {
        internal static bool Invoke(Control c) => c.InvokeRequired;
        internal static bool Apply(Control c) => Invoke(c);
        internal static bool Run(Control c) => Invoke(c);
    }

    internal static class Holder103
    {
        internal static int Apply(ComboBox box) => box.SelectedIndex;
    }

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

    internal static class Holder112
    {
        internal static ComboBox Invoke() => new ComboBox();
    }

    internal static class Holder1142
    {
        internal static void Invoke(AxWMPLib.WmpSettings settings, string mode, bool on) => settings.setMode(mode, on);
        internal static void Apply(AxWMPLib.WmpSettings settings, string mode, bool on) => Invoke(settings, mode, on);
    }

    internal static class Holder115
    {
        internal static void Invoke(PictureBox box, Image image) => box.Image = image;
    }

    internal static class Holder119
    {
        internal static void Invoke(Control c, Font font) => c.Font = font;
        internal static void Apply(Control c, Font font) => Invoke(c, font);
    }

    internal static class Holder1282
    {
        internal static void Invoke(ContainerControl c, SizeF dimensions) => c.AutoScaleDimensions = dimensions;
        internal static void Call(ContainerControl c, SizeF dimensions) => Invoke(c, dimensions);
    }

    internal static class Holder130
    {
        internal static void Invoke(Control c, bool enabled) => c.Enabled = enabled;
        internal static void Apply(Control c, bool enabled) => Invoke(c, enabled);
        internal static void Call(Control c, bool enabled) => Invoke(c, enabled);
        internal static void Register(Control c, bool enabled) => Invoke(c, enabled);
        internal static void Run(Control c, bool enabled) => Invoke(c, enabled);
    }

    internal static class Holder131
    {
        internal static void Invoke(AxWMPLib.AxWindowsMediaPlayer player, AxHost.State state) => player.OcxState = state;
        internal static void Apply(AxWMPLib.AxWindowsMediaPlayer player, AxHost.State state) => Invoke(player, state);
    }

    internal static class InstanceHolder0142
    {
        internal static void Invoke(Control c) => c.PerformLayout();
        internal static void Call(Control c) => Invoke(c);
    }

    internal static class InstanceHolder015
    {
        internal static void Apply(Label label, ContentAlignment align) => label.TextAlign = align;
    }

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

    internal static class InstanceHolder053
    {
        internal static ComboBox.ObjectCollection Apply(ComboBox box) => box.Items;
    }

    internal static class InstanceHolder0582
    {
        internal static void Invoke(Control c) => c.Hide();
        internal static void Apply(Control c) => Invoke(c);
    }

    internal static class InstanceHolder0602
    {
        internal static TextBox Invoke() => new TextBox();
        internal static TextBox Call() => Invoke();
    }

    internal static class InstanceHolder0652
    {
        internal static void Invoke(AxWMPLib.AxWindowsMediaPlayer player, bool enabled) => player.Enabled = enabled;
        internal static void Apply(AxWMPLib.AxWindowsMediaPlayer player, bool enabled) => Invoke(player, enabled);
    }

    internal static class InstanceHolder068
    {
        internal static Image Call() => new Bitmap(1, 1);
    }

    /// <summary>Sets the protected DoubleBuffered of a control.</summary>
    internal static class InstanceHolder073
    {
        internal static void Invoke(Control c, bool on) => typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, on);
        internal static void Apply(Control c, bool on) => Invoke(c, on);
    }

    internal static class InstanceHolder0802
    {
        internal static void Invoke(Control c, EventHandler handler) => c.VisibleChanged += handler;
        internal static void Attach(Control c, EventHandler handler) => Invoke(c, handler);
        internal static void Call(Control c, EventHandler handler) => Invoke(c, handler);
        internal static void Register(Control c, EventHandler handler) => Invoke(c, handler);
        internal static void Run(Control c, EventHandler handler) => Invoke(c, handler);
    }

    internal static class InstanceHolder0902
    {
        internal static void DisposeBase(BaseForm page, bool disposing) => page.DisposeBase(disposing);
        internal static void Call(BaseForm page, bool disposing) => DisposeBase(page, disposing);
        internal static void Invoke(BaseForm page, bool disposing) => DisposeBase(page, disposing);
        internal static void Run(BaseForm page, bool disposing) => DisposeBase(page, disposing);
    }

    internal static class InstanceHolder109
    {
        internal static void Invoke(PictureBox box, Image image) => box.Image = image;
        internal static void Apply(PictureBox box, Image image) => Invoke(box, image);
    }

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

    internal static class InstanceHolder1202
    {
        internal static void Invoke(Control c) => c.SuspendLayout();
        internal static void Apply(Control c) => Invoke(c);
        internal static void Call(Control c) => Invoke(c);
        internal static void Run(Control c) => Invoke(c);
    }

    internal static class InstanceHolder124
    {
        internal static ComponentResourceManager Invoke(Type type) => new ComponentResourceManager(type);
        internal static ComponentResourceManager Call(Type type) => Invoke(type);
        internal static ComponentResourceManager Run(Type type) => Invoke(type);
    }

    internal static class InstanceHolder1292
    {
        internal static object Invoke(Control c, Delegate method) => c.Invoke(method);
        internal static object Call(Control c, Delegate method) => Invoke(c, method);
        internal static object Run(Control c, Delegate method) => Invoke(c, method);
    }

    internal static class InstanceHolder132
    {
        internal static void Invoke(Control c, Size size) => c.MaximumSize = size;
    }

    internal static class InstanceHolder136
    {
        internal static Color Invoke(int red, int green, int blue) => Color.FromArgb(red, green, blue);
        internal static Color Call(int red, int green, int blue) => Invoke(red, green, blue);
    }

    internal static class InstanceHolder1372
    {
        internal static void Invoke(Control c, EventHandler handler) => c.Click += handler;
        internal static void Apply(Control c, EventHandler handler) => Invoke(c, handler);
    }

    internal static class InstanceHolder1412
    {
        internal static void Invoke(PictureBox box, bool tabStop) => box.TabStop = tabStop;
        internal static void Apply(PictureBox box, bool tabStop) => Invoke(box, tabStop);
    }

    internal static class LabelFactory
    {
        internal static Panel Invoke() => new Panel();
        internal static Panel Call() => Invoke();
    }

    internal static class PanelControlsHost
    {
        internal static void Invoke(ISupportInitialize c) => c.BeginInit();
        internal static void Apply(ISupportInitialize c) => Invoke(c);
    }

    internal static class PenSet
    {
        internal static Image Image { get; } = new Bitmap(1, 1);
        internal static Image[] Images { get; } = new Image[0];
    }

    internal static class PreviewImages
    {
        internal static Image Icon { get; } = new Bitmap(1, 1);
        internal static Image Image1 { get; } = new Bitmap(1, 1);
        internal static Image Image2 { get; } = new Bitmap(1, 1);
        internal static Image Logo { get; } = new Bitmap(1, 1);
        internal static Image Preview { get; } = new Bitmap(1, 1);
        internal static Image WarningIcon { get; } = new Bitmap(1, 1);
    }

    internal static class ShadeSet
    {
        internal static Image Image { get; } = new Bitmap(1, 1);
        internal static Image[] Images { get; } = new Image[0];
    }

    internal static class SingletonHolder016
    {
        internal static void Invoke(TextBoxBase box, bool wordWrap) => box.WordWrap = wordWrap;
        internal static void Apply(TextBoxBase box, bool wordWrap) => Invoke(box, wordWrap);
    }

    internal static class SingletonHolder0232
    {
        internal static void Apply(ComboBox box, int index) => box.SelectedIndex = index;
    }

    internal static class SingletonHolder0452
    {
        internal static void Invoke(PictureBox box, bool waitOnLoad) => box.WaitOnLoad = waitOnLoad;
    }

    internal static class SingletonHolder0482
    {
        internal static void Invoke(Control c) => c.Refresh();
    }

    internal static class SingletonHolder0512
    {
        internal static void Call(object step, bool enabled) => ((TestStep)step).IsEnabled = enabled;
        internal static void Apply(object step, bool enabled) => Call(step, enabled);
    }

    internal static class SingletonHolder058
    {
        internal static Image Invoke() => new Bitmap(1, 1);
        internal static Image Call() => Invoke();
        internal static Image Run() => Invoke();
    }

    internal static class SingletonHolder0782
    {
        internal static void Invoke(Control c, int index) => c.TabIndex = index;
        internal static void Apply(Control c, int index) => Invoke(c, index);
    }

    internal static class SingletonHolder0822
    {
        internal static AxWMPLib.WmpSettings Invoke(AxWMPLib.AxWindowsMediaPlayer player) => player.settings;
        internal static AxWMPLib.WmpSettings Apply(AxWMPLib.AxWindowsMediaPlayer player) => Invoke(player);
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

    internal static class SingletonHolder106
    {
        internal static void Invoke(Control c, Size size) => c.MinimumSize = size;
        internal static void Apply(Control c, Size size) => Invoke(c, size);
    }

    internal static class SingletonHolder116
    {
        internal static void Apply(ComboBox box, bool formatting) => box.FormattingEnabled = formatting;
    }

    internal static class SingletonHolder1172
    {
        internal static Color Invoke() => Color.White;
        internal static Color Call() => Invoke();
        internal static Color GetColor() => Invoke();
        internal static Color Run() => Invoke();
    }

    internal static class SingletonHolder1202
    {
        internal static void Invoke(ISupportInitialize c) => c.EndInit();
        internal static void Apply(ISupportInitialize c) => Invoke(c);
    }

    internal static class SingletonHolder122
    {
        internal static Color Invoke() => Color.Red;
        internal static Color Call() => Invoke();
        internal static Color GetColor() => Invoke();
        internal static Color Run() => Invoke();
    }

    internal static class SingletonHolder126
    {
        internal static void Invoke(PictureBox box, PictureBoxSizeMode mode) => box.SizeMode = mode;
        internal static void Apply(PictureBox box, PictureBoxSizeMode mode) => Invoke(box, mode);
    }

    internal static class SingletonHolder130
    {
        internal static AxWMPLib.AxWindowsMediaPlayer Run() => new AxWMPLib.AxWindowsMediaPlayer();
    }

    internal static class StaticHolder10
    {
        internal static DialogResult Invoke(ConfirmDialog dialog) => dialog.DialogResult;
        internal static DialogResult Call(ConfirmDialog dialog) => Invoke(dialog);
    }

    internal static class StaticHolder11
    {
        internal static uint Invoke(IStepIdentity step) => ((TestStep)step).RunCost;
        internal static uint Apply(IStepIdentity step) => Invoke(step);
    }

    internal static class StaticHolder33
    {
        internal static object Invoke(ComponentResourceManager resources, string name) => resources.GetObject(name);
        internal static object Apply(ComponentResourceManager resources, string name) => Invoke(resources, name);
    }

    internal static class TextBoxFlagSetter
    {
        internal static void Invoke(TextBoxBase box, bool readOnly) => box.ReadOnly = readOnly;
    }

    internal static class TitleKeys
    {
        internal static Image[] Images { get; } = new Image[0];
        internal static Image[] Key => Images;
    }
}
