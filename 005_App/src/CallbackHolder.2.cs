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
    /// <summary>
    /// Takes no arguments, so Invoke can run it with no argument array.
    /// </summary>
    private delegate void Callback();

    /// <summary>Page shown: the limit fields get the calibration's values, the pump card its status.</summary>
    private void HandleHostEvent(object sender, System.EventArgs e)
    {
        secondButton.Value = sixthButton.Value = tenthButton.Value = sessionState.LowerValue.ToString();
        thirdButton.Value = seventhButton.Value = eleventhButton.Value = sessionState.UpperValue.ToString();
        OnPumpStatusChanged();
    }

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

    private void OnCalibrationStatusMessage(object sender, CalibrationController.StatusArgs e)
    {
        descriptionBox.Text = e.Message;
    }

    /// <summary>The sequence is over: clearing the device lets it move on and keeps it from starting again.</summary>
    private void OnCalibrationFinished(object sender, System.EventArgs e)
    {
        sessionState.CalibrationDevice = CalibrationController.DeviceKind.Unknown;
    }

    private void OnCalibrationStopped(object sender, System.EventArgs e) => OnCalibrationFinished(sender, e);

    private void OnCalibrationError(object sender, System.EventArgs e) => OnCalibrationFinished(sender, e);

    private void OnSecondButtonDataChanged(object sender, System.EventArgs e) => sessionState.LowerValue = System.Convert.ToDouble(secondButton.Value);

    private void OnThirdButtonDataChanged(object sender, System.EventArgs e) => sessionState.UpperValue = System.Convert.ToDouble(thirdButton.Value);

    private void OnSixthButtonDataChanged(object sender, System.EventArgs e) => sessionState.LowerValue = System.Convert.ToDouble(sixthButton.Value);

    private void OnSeventhButtonDataChanged(object sender, System.EventArgs e) => sessionState.UpperValue = System.Convert.ToDouble(seventhButton.Value);

    private void OnTenthButtonDataChanged(object sender, System.EventArgs e) => sessionState.LowerValue = System.Convert.ToDouble(tenthButton.Value);

    private void OnEleventhButtonDataChanged(object sender, System.EventArgs e) => sessionState.UpperValue = System.Convert.ToDouble(eleventhButton.Value);
}
}
