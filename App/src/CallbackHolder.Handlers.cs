/*
 * Drives a form page that runs a pump, a data check and device calibrations through soft keys.
 * When the page becomes visible it registers seven keys, fills the limit fields from three
 * singleton range holders and fills the pump fields from the layout helper. A calibration key sets
 * a device on the shared session state and registers that state's Update with the Scheduler. The
 * finished, stopped and error events reset the device to Unknown. Edits to the limit fields write
 * new lower or upper values back to the holders, and each holder keeps its existing Kind.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Xml.Serialization;

using HClsGenFn;
using HProgInfo;
using HFnSpKeys;
using HDiagnostics;
using HBrdACB3;
using Environ = HEnviron.HEn;
using static HClsGenFn.HClsGenFn_cl;
using static BoschCode.ProdPara_Cl;

namespace App
{
public sealed partial class CallbackHolder : BaseForm
{
    private delegate void Callback();

    /// <summary>
    /// Page shown: its soft keys go back, start and stop the pump, start the data check and the
    /// calibration of each device; the limit fields get their sources' values, the pump card its
    /// status.
    /// </summary>
    private void HandleHostEvent(object sender, System.EventArgs e)
    {
        // This runs only when the page becomes visible, so hiding the page leaves the key
        // registrations in place.
        if (Visible)
        {
            // Clearing first means slots 0 to 6 are registered afresh on each showing and do not
            // pile up on the keys left from an earlier page.
            StateManager.Clear();
            StateManager.Register(0, BackKey.Value, StateManager.State.Enabled, new StepHandler(ClientOptions.GoBack));
            StateManager.Register(1, StartImages.Images, StateManager.State.Enabled, new StepHandler(layoutHelper.Start));
            StateManager.Register(2, StopImages.Images, StateManager.State.Enabled, new StepHandler(layoutHelper.Pause));
            StateManager.Register(3, SpareImages.Images, StateManager.State.Enabled, new StepHandler(themeManager.Start));
            // Each lambda captures its device kind, so keys 4 to 6 share one method and differ
            // only in the device they pass.
            StateManager.Register(4, CommandKeys.Images, StateManager.State.Enabled, () => StartCalibration(CalibrationController.DeviceKind.Primary));
            StateManager.Register(5, CommandKeys.Images, StateManager.State.Enabled, () => StartCalibration(CalibrationController.DeviceKind.Secondary));
            StateManager.Register(6, CommandKeys.Images, StateManager.State.Enabled, () => StartCalibration(CalibrationController.DeviceKind.Tertiary));
            secondButton.Value = InstanceHolder0472.GetInstance().Lower.Value.ToString();
            thirdButton.Value = InstanceHolder0472.GetInstance().Upper.Value.ToString();
            sixthButton.Value = LimitHolder.GetInstance().Lower.Value.ToString();
            seventhButton.Value = LimitHolder.GetInstance().Upper.Value.ToString();
            tenthButton.Value = InstanceHolder054.GetInstance().Lower.Value.ToString();
            eleventhButton.Value = InstanceHolder054.GetInstance().Upper.Value.ToString();
            // Fills the pump fields now, so they show the current status before any change is
            // reported.
            OnPumpStatusChanged();
        }
    }

    /// <summary>
    /// The Scheduler ticks the calibration's Update, which begins the calibration (BeginCalibration)
    /// once a device is set and none runs.
    /// </summary>
    private void StartCalibration(CalibrationController.DeviceKind device)
    {
        // Delegates with the same target and method compare equal, so this removes an earlier
        // registration and repeated presses leave a single Update registered.
        Scheduler.Unregister(new Scheduler.ScheduleTask(sessionState.Update));
        Scheduler.Register(new Scheduler.ScheduleTask(sessionState.Update));
        // The device is set after registration; Update starts nothing until it sees a device.
        sessionState.CalibrationDevice = device;
    }

    /// <summary>
    /// Copies the helper's text and four values as strings into the status label and pump fields.
    /// </summary>
    private void OnPumpStatusChanged()
    {
        statusLabel.Text = layoutHelper.StatusText;
        thirteenthButton.Value = layoutHelper.SensorState.ToString();
        fourteenthButton.Value = layoutHelper.SettingValue.ToString();
        fifteenthButton.Value = layoutHelper.MonitorResult.ToString();
        sixteenthButton.Value = layoutHelper.CalculatedValue.ToString();
    }

    private void OnDataCompleted()
    {
        descriptionBox.Text = themeManager.Message;
    }

    /// <summary>
    /// Each status message replaces the description text rather than adding to it.
    /// </summary>
    private void OnCalibrationStatusMessage(object sender, CalibrationController.StatusArgs e)
    {
        descriptionBox.Text = e.Message;
    }

    /// <summary>The sequence is over: clearing the device lets it move on and keeps it from starting again.</summary>
    private void OnCalibrationFinished(object sender, System.EventArgs e)
    {
        sessionState.CalibrationDevice = CalibrationController.DeviceKind.Unknown;
    }

    /// <summary>
    /// A stopped run ends the same way as a finished one, so the device is freed for a new start.
    /// </summary>
    private void OnCalibrationStopped(object sender, System.EventArgs e) => OnCalibrationFinished(sender, e);

    /// <summary>
    /// An error also frees the device, which lets the user press a calibration key again.
    /// </summary>
    private void OnCalibrationError(object sender, System.EventArgs e) => OnCalibrationFinished(sender, e);

    // Each pair of limit fields writes the range its limits and unit are read from.
    private void OnSecondButtonDataChanged(object sender, System.EventArgs e) => InstanceHolder0472.GetInstance().Lower = new Frame(System.Convert.ToDouble(secondButton.Value), InstanceHolder0472.GetInstance().Lower.Kind);

    /// <summary>
    /// The Kind is read from the current bound before that bound is replaced, so only the number
    /// changes. For example, a field value of "3" gives 3.0 with the same Kind.
    /// </summary>
    private void OnThirdButtonDataChanged(object sender, System.EventArgs e) => InstanceHolder0472.GetInstance().Upper = new Frame(System.Convert.ToDouble(thirdButton.Value), InstanceHolder0472.GetInstance().Upper.Kind);

    private void OnSixthButtonDataChanged(object sender, System.EventArgs e) => LimitHolder.GetInstance().Lower = new ChangeNotice(System.Convert.ToDouble(sixthButton.Value), LimitHolder.GetInstance().Lower.Kind);

    private void OnSeventhButtonDataChanged(object sender, System.EventArgs e) => LimitHolder.GetInstance().Upper = new ChangeNotice(System.Convert.ToDouble(seventhButton.Value), LimitHolder.GetInstance().Upper.Kind);

    private void OnTenthButtonDataChanged(object sender, System.EventArgs e) => InstanceHolder054.GetInstance().Lower = new ChangeNotice(System.Convert.ToDouble(tenthButton.Value), InstanceHolder054.GetInstance().Lower.Kind);

    private void OnEleventhButtonDataChanged(object sender, System.EventArgs e) => InstanceHolder054.GetInstance().Upper = new ChangeNotice(System.Convert.ToDouble(eleventhButton.Value), InstanceHolder054.GetInstance().Upper.Kind);
}
}
