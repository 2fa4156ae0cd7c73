/*
 * Handles a save click and a state refresh for one partial form page. On a save click while the
 * page is visible, it resets StateManager, registers nine handler methods of this form with it,
 * and writes a file name and a formatted counter into two controls. Button states are updated
 * afterwards whether or not the page is visible. ApplyState updates button states first and then
 * refreshes the form labels.
 */
using System.Windows.Forms;
using System;
namespace App
{
    public sealed partial class MainForm6 : BaseForm
    {
        private void OnSaveClicked(object d, EventArgs e)
        {
            // The reset, the nine registrations and both text updates happen only while the page
            // is visible.
            if (Visible)
            {
                StateManager.Reset();
                // Each registration pairs a looked-up flag, a key and a state cast from another
                // looked-up flag with one handler method of this form; all nine come after Reset.
                StateManager.Register(ResourceLookup.GetFlag(51792), CommandKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51796), new StepHandler(NotifyIfChanged));
                StateManager.Register(ResourceLookup.GetFlag(51800), TitleKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51804), new StepHandler(CheckAndReport));
                StateManager.Register(ResourceLookup.GetFlag(51808), HintKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51812), new StepHandler(ShowInfo));
                StateManager.Register(ResourceLookup.GetFlag(51816), StatusKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51820), new StepHandler(NotifyDefault));
                StateManager.Register(ResourceLookup.GetFlag(51824), ErrorKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51828), new StepHandler(NotifyStartup));
                StateManager.Register(ResourceLookup.GetFlag(51832), PathKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51836), new StepHandler(RefreshCache));
                StateManager.Register(ResourceLookup.GetFlag(51840), ToolKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51844), new StepHandler(ShowPagesDialog));
                StateManager.Register(ResourceLookup.GetFlag(51848), MenuKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51852), new StepHandler(ShowSecondaryDialog));
                StateManager.Register(ResourceLookup.GetFlag(51856), LabelKeys.Key, (StateManager.State)ResourceLookup.GetFlag(51860), new StepHandler(ShowDiagnostics));
                InstanceHolder0832.SetText(buttonBoxA, ResolveFileName());
                var textBox = buttonBoxB;
                // The counter is copied into a local because a property cannot be passed by ref;
                // any change Format makes through the ref stays in this local.
                uint counter = CounterSource.Current;
                InstanceHolder0832.SetText(textBox, SingletonHolder146.Format(ref counter));
            }
            UpdateButtonStates();
        }

        public override void ApplyState()
        {
            UpdateButtonStates();
            RefreshFormLabels();
        }
    }
}
