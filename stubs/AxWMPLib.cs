// Stand-in for the Windows Media Player ActiveX control (namespace AxWMPLib), not part of this source: a plain control that plays nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public string URL { get; set; } = "";
        public AxHost.State OcxState { get; set; }
        public WmpSettings settings { get; } = new WmpSettings();
        public WmpControls Ctlcontrols { get; } = new WmpControls();
        public void close() { }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class WmpSettings
    {
        public bool autoStart { get; set; }
        public void setMode(string mode, bool value) { }
    }

    public class WmpControls
    {
        public void play() { }
        public void stop() { }
    }
}
