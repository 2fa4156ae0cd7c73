/*
 * Runs a calibration sequence as a singleton state machine that moves one step forward on each
 * call to Update. Update dispatches on the current state to a private handler. Each handler acts
 * on the control host or on the active session's calibrator, raises status or end-of-phase events,
 * and then stores the next state, which comes from ResourceLookup. Shared fields hold the current
 * state, the running flag and the last device code. Handlers only run while running is true, and
 * ReportFailure sets that flag from a lookup value.
 */
using System;

namespace App {
public sealed class CalibrationController {
/// <summary>
/// Volatile so the unlocked null check in GetInstance reads the latest published reference.
/// </summary>
private static volatile CalibrationController instance;
private bool running = false;
/// <summary>
/// Holds the last code chosen by GetDeviceCode, which returns it unchanged when no case matches; it
/// is 0 before any match.
/// </summary>
private uint deviceCode = 0;
private double lowerValue = 0.0F;
private double upperValue = 0.0F;
private CalibrationController.DeviceKind calibrationDevice = 0;
private bool abortCal = false;
public delegate void StatusMessageHandler(object sender, CalibrationController.StatusArgs e);
/// <summary>
/// Carries one status text; the message can be set, so handlers given the same args object see each
/// other's changes.
/// </summary>
public sealed class StatusArgs : EventArgs {
private string message;
public StatusArgs (string d) {
message = d;
}
public string Message {
get {
return message;
}
set {
message = value;
}
}
}
public delegate void FinishedHandler(object sender, EventArgs e);
public delegate void StoppedHandler(object sender, EventArgs e);
public delegate void ErrorHandler(object sender, EventArgs e);
/// <summary>
/// Read by Update's switch; handlers overwrite it with the next state to run.
/// </summary>
protected CalibrationState state = 0;
private ControlHost controlHost = ControlHost.GetInstance();
public enum DeviceKind {
Unknown,
Primary,
Secondary,
Tertiary
}
public enum CalibrationState {
Idle,
Start,
Check,
Cancel,
Apply,
Finish,
Error,
Range,
Fault,
Measure,
Ready,
Phase,
Unspecified
}
private CalibrationController (  ) {
}
private static object syncRoot = LockFactory.Invoke(  );
public double LowerValue {
get {
return lowerValue;
}
set {
lowerValue = value;
}
}
public double UpperValue {
get {
return upperValue;
}
set {
upperValue = value;
}
}
public CalibrationController.DeviceKind CalibrationDevice {
get {
return calibrationDevice;
}
set {
calibrationDevice = value;
}
}
public bool AbortCal {
get {
return abortCal;
}
set {
abortCal = value;
}
}
public bool Running {
set {
running = value;
}
}
public event CalibrationController.StatusMessageHandler StatusMessage;
public event CalibrationController.FinishedHandler Finished;
public event CalibrationController.StoppedHandler Stopped;
public event CalibrationController.ErrorHandler ErrorOccurred;
/// <summary>
/// Checks instance without the guard, then passes syncRoot and the flag e by ref to
/// Holder092.Invoke and checks again, so construction and Initialise happen only if no other call
/// set instance meanwhile; the finally passes syncRoot to InstanceHolder0552.Invoke only when e is
/// true.
/// </summary>
public static CalibrationController GetInstance() {
if (instance == null) {
object d = syncRoot;
bool e = ResourceLookup.GetFlag(39500)!=0;
try {
Holder092.Invoke(d, ref e);
if (instance == null) {
instance = new CalibrationController();
instance.Initialise();
}
}
finally {
if (e) {
InstanceHolder0552.Invoke(d);
}
}
}
return instance;
}
protected void OnFinished(EventArgs d) {
// Copying the event to a local means a handler removed after the null check cannot cause a call on
// null; the three other On methods do the same.
CalibrationController.FinishedHandler e = Finished;
if (e!=null) {
SingletonHolder141.Raise(e, this, d);
}
}
protected void OnStatusMessage(CalibrationController.StatusArgs d) {
CalibrationController.StatusMessageHandler e = StatusMessage;
if (e!=null) {
SingletonHolder1452.Raise(e, this, d);
}
}
protected void OnStopped(EventArgs d) {
CalibrationController.StoppedHandler e = Stopped;
if (e!=null) {
SingletonHolder136.Raise(e, this, d);
}
}
protected void OnErrorOccurred(EventArgs d) {
CalibrationController.ErrorHandler e = ErrorOccurred;
if (e!=null) {
ErrorInvoker.Raise(e, this, d);
}
}
private uint GetDeviceCode(CalibrationController.DeviceKind d) {
// Subtracts a lookup base from the kind; only differences 0, 1 and 2 pick a code, e.g. base plus 1
// selects the second code, and any other kind keeps the previous one.
switch ((int)d - ResourceLookup.GetFlag(39504)) {
case 0:
deviceCode = (uint)ResourceLookup.GetFlag(39508);
break;
case 1:
deviceCode = (uint)ResourceLookup.GetFlag(39512);
break;
case 2:
deviceCode = (uint)ResourceLookup.GetFlag(39516);
break;
}
return deviceCode;
}
private void ShowStatus(string d) {
CalibrationController.StatusArgs e = new CalibrationController.StatusArgs(d);
OnStatusMessage(e);
}
private void ReportFailure(string d) {
// Sets running from a lookup flag, then fills a string array of lookup size with the message, a
// newline and three table strings, joins them and raises StatusMessage.
running = ResourceLookup.GetFlag(39520)!=0;
string[] f = new string[ResourceLookup.GetFlag(39524)];
f[ResourceLookup.GetFlag(39528)] = d;
f[ResourceLookup.GetFlag(39532)] = NewLineText.Invoke(  );
f[ResourceLookup.GetFlag(39536)] = Converter2.Translate(StringTable.GetString(30253));
f[ResourceLookup.GetFlag(39540)] = StringTable.GetString(337);
f[ResourceLookup.GetFlag(39544)] = Converter2.Translate(StringTable.GetString(30290));
CalibrationController.StatusArgs e = new CalibrationController.StatusArgs(ArgumentList.Invoke(f));
OnStatusMessage(e);
}
private void Initialise() {
Holder0312.Invoke(this, ResourceLookup.GetValue(39548));
InstanceHolder0842.Invoke(this, ResourceLookup.GetValue(39556));
}
private void BeginCalibration() {
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39564);
ShowStatus("");
// Connection and licence are checked only when Holder015 gives this value; otherwise the state set
// at the top stays.
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39568)) {
// Short-circuit: IsLicensed is not called when Connect fails.
if (!controlHost.Connect(ResourceLookup.GetFlag(39572)!=0)||!Licensing.IsLicensed(  )) {
ReportFailure(Converter2.Translate(StringTable.GetString(30337)));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39576);
}
}
}
/// <summary>
/// Three independent tests of the same Holder015 value choose output, first-point command or
/// report; Update assigns state again right after this returns, so the value stored at the end is
/// replaced.
/// </summary>
protected void ProcessCalibrationStep() {
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39580)) {
controlHost.OutputEnabled = ResourceLookup.GetFlag(39584)!=0;
}
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39588)) {
bool j = controlHost.SendCommand(InstanceHolder054.Invoke(  ).FirstPoint);
}
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39592)) {
ReportFailure(Holder0082.Invoke(Converter2.Translate(StringTable.GetString(30382)),StringTable.GetString(30411),InstanceHolder0472.Invoke(  ).FirstPoint.Format(ResourceLookup.GetFlag(39596)),StringTable.GetString(30416)));
}
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39600);
}
/// <summary>
/// Reports, raises Finished, then moves on.
/// </summary>
private void CancelCalibration() {
ReportFailure(Converter2.Translate(StringTable.GetString(30419)));
OnFinished(Holder111.Invoke(  ));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39604);
}
/// <summary>
/// With no current session record nothing changes, so the Apply case runs again on the next Update.
/// </summary>
private void ApplyCalibration() {
CalibrationRecord d = ActiveSession.Current;
if ((object)d!=null) {
ShowStatus("");
// The device id is set from the current kind before the Holder114 value is written.
d.Calibrator.DeviceId = GetDeviceCode(Holder015.Invoke(this));
bool k = d.Calibrator.WriteValue((uint)ResourceLookup.GetFlag(39608), Holder114.Invoke(this));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39612);
}
}
/// <summary>
/// Same pattern as ProcessCalibrationStep but uses SecondPoint, and Update likewise overwrites the
/// state it stores.
/// </summary>
protected void ProcessDevicePhase() {
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39616)) {
controlHost.OutputEnabled = ResourceLookup.GetFlag(39620)!=0;
}
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39624)) {
controlHost.SendCommand(InstanceHolder054.Invoke(  ).SecondPoint);
}
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39628)) {
ReportFailure(Holder0082.Invoke(Converter2.Translate(StringTable.GetString(30448)),StringTable.GetString(30411),InstanceHolder0472.Invoke(  ).SecondPoint.Format(ResourceLookup.GetFlag(39632)),StringTable.GetString(30416)));
}
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39636);
}
/// <summary>
/// Reports, raises Stopped, then moves on.
/// </summary>
private void HandleError() {
ReportFailure(Converter2.Translate(StringTable.GetString(30477)));
OnStopped(Holder111.Invoke(  ));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39640);
}
private void ApplyRange() {
// A ValueReader result below the Holder114 result is reported and nothing is written.
if (ValueReader.Invoke(this)<Holder114.Invoke(this)) {
ReportFailure(Converter2.Translate(StringTable.GetString(30506)));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39644);
return ;
}
// Past the check it writes like ApplyCalibration, but with the ValueReader value; without a
// session the Range case repeats next call.
CalibrationRecord d = ActiveSession.Current;
if ((object)d!=null) {
ShowStatus("");
d.Calibrator.DeviceId = GetDeviceCode(Holder015.Invoke(this));
bool o = d.Calibrator.WriteValue((uint)ResourceLookup.GetFlag(39648), ValueReader.Invoke(this));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39652);
}
}
private void HandleFault() {
ReportFailure(Converter2.Translate(StringTable.GetString(30551)));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39656);
}
/// <summary>
/// Without a session nothing happens and Measure repeats; a failed Measure reports and sets a
/// lookup state.
/// </summary>
private void MeasureCalibration() {
CalibrationRecord d = ActiveSession.Current;
if ((object)d!=null) {
d.Calibrator.DeviceId = GetDeviceCode(Holder015.Invoke(this));
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39660)) {
controlHost.DrainQueue(  );
}
if (d.Calibrator.Measure(  )) {
bool m = d.Verifier.Check(  );
// The branch uses Verifier.Passed after Check; on failure, InstanceHolder0612's result goes into
// the TrialState2 field that matches the Holder015 value, and the return skips the Ready state.
if (!d.Verifier.Passed) {
ReportFailure(Converter2.Translate(StringTable.GetString(8449)));
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39664)) {
TrialState2.Auxiliary = InstanceHolder0612.Invoke(  );
}
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39668)) {
TrialState2.Reference = InstanceHolder0612.Invoke(  );
}
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39672)) {
TrialState2.Primary = InstanceHolder0612.Invoke(  );
}
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39676);
return ;
}
state = CalibrationController.CalibrationState.Ready;
}
else {
ReportFailure(Converter2.Translate(StringTable.GetString(30596)));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39680);
}
}
}
private void ReportReady() {
ShowStatus(Converter2.Translate(StringTable.GetString(30627)));
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39684);
}
/// <summary>
/// Raises ErrorOccurred and sends a change notice on every call, but the state only changes when
/// Holder015 gives 0, so Phase otherwise repeats.
/// </summary>
private void FinishPhase() {
if ((int)Holder015.Invoke(this)==ResourceLookup.GetFlag(39688)) {
controlHost.ResetRequired = ResourceLookup.GetFlag(39692)!=0;
}
OnErrorOccurred(Holder111.Invoke(  ));
controlHost.SendCommand(new ChangeNotice(ResourceLookup.GetValue(39696),(ChangeNotice.ChangeKind)ResourceLookup.GetFlag(39704)));
if ((int)Holder015.Invoke(this)==0) {
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39708);
}
}
/// <summary>
/// Meant to be called repeatedly; each call runs at most one handler.
/// </summary>
public void Update() {
// When ActivityCheck is true, state and running are reset from lookup flags before anything else.
if (ActivityCheck.Invoke(this)) {
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39712);
InstanceHolder1102.Invoke(this,ResourceLookup.GetFlag(39716)!=0);
running = ResourceLookup.GetFlag(39720)!=0;
}
// State 0 is Idle, so a nonzero Holder015 value starts a new run only from Idle.
if ((int)Holder015.Invoke(this)!=0&&(int)state==0) {
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39724);
running = ResourceLookup.GetFlag(39728)!=0;
}
// While running is false no handler runs; the Running setter is the outside way to pause or
// resume.
if (running) {
switch (state) {
case CalibrationController.CalibrationState.Idle:
break;
case CalibrationController.CalibrationState.Start:
BeginCalibration();
break;
case CalibrationController.CalibrationState.Check:
ProcessCalibrationStep();
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39732);
break;
case CalibrationController.CalibrationState.Cancel:
CancelCalibration();
break;
case CalibrationController.CalibrationState.Apply:
ApplyCalibration();
break;
case CalibrationController.CalibrationState.Finish:
ProcessDevicePhase();
state = (CalibrationController.CalibrationState)ResourceLookup.GetFlag(39736);
break;
case CalibrationController.CalibrationState.Error:
HandleError();
break;
case CalibrationController.CalibrationState.Range:
ApplyRange();
break;
case CalibrationController.CalibrationState.Fault:
HandleFault();
break;
case CalibrationController.CalibrationState.Measure:
MeasureCalibration();
break;
case CalibrationController.CalibrationState.Ready:
ReportReady();
break;
case CalibrationController.CalibrationState.Phase:
FinishPhase();
break;
// Unspecified and values outside the enum do nothing.
default:
break;
}
}
}
}
}
