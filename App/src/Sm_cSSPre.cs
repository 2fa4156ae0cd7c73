/*
 * Runs a chain of states that all share one PageGrid.PageGridState context and its Timer. Each
 * state's Simplify, Bind or Lower either returns the state itself to stay put or builds the next
 * state with the same context. The chain goes StartState6, ProbeState, ScanState, then
 * ItemIterationState, which walks Context.Rows, applying each row's Demand to the timer and
 * writing the timer's Measurement back into the row. WaitState and IdleState then hand over to
 * SubscribeState, which loops back to WaitState until the elapsed limit is reached and
 * CompleteState yields a ResolvedSymbol.
 */
using System;
namespace App {
public sealed class StartState6:BoundSymbol {
private bool started ;
public StartState6( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(17538);
Context=state;
}
public override BoundSymbol Simplify(){
// Hands over to a new ProbeState on any call while started is false, restarting the timer each
// time; once started is true, Simplify returns this.
if(!started){
started=(ResourceLookup.GetFlag(77872))!=0;
bool restarted=Context.Timer.Restart();
Context.Timer.AutoReset=(ResourceLookup.GetFlag(77876))!=0;
return new ProbeState(Context);}
return this;}}
public sealed class ProbeState:BoundSymbol {
private bool probed ;
public ProbeState( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(17575);
Context=state;
}
public override BoundSymbol Simplify(){
if(!probed){
// Moves on only while the timer is not running and probed is still false; otherwise this state is
// kept.
if(!Context.Timer.IsRunning){
Context.Timer.Enabled=(ResourceLookup.GetFlag(77880))!=0;
probed=(ResourceLookup.GetFlag(77884))!=0;
return new ScanState(Context);}}
return this;}}
public sealed class ScanState:BoundSymbol {
public ScanState( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(72490);
Context=state;
}
public override BoundSymbol Simplify(){
// Poll must succeed, the looked-up reading must not exceed the shared instance's limit, and
// Prepare must accept the profile; if any check fails, this state is kept for the next call.
if(Context.Timer.Poll((ResourceLookup.GetFlag(77888))!=0)){
if(Context.Timer.Readings.Get((CacheKey.BindingMode)(ResourceLookup.GetFlag(77892)))<=SingletonHolder010.GetInstance().Limits.Get((CacheKey.BindingMode)(ResourceLookup.GetFlag(77896)))){
if(Context.Timer.Prepare(Context.Settings.Profile)){
// CurrentPageIndex must be set before ItemIterationState is built, because its constructor reads
// the row at that index.
Context.RemainingTime=Context.StepTime;
Context.Position=Context.StartPosition;
bool restarted=Context.Timer.Restart();
Context.CurrentPageIndex=ResourceLookup.GetFlag(77900);
return new ItemIterationState(Context);}}}
return this;}}
public sealed class ItemIterationState:BoundSymbol {
/// <summary>
/// Fixed amount taken off RemainingTime on each Bind call.
/// </summary>
private Label2 step=new Label2(ResourceLookup.GetNumber(77932),(Label2.TokenKind)ResourceLookup.GetFlag(77940));
public ItemIterationState( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(17614);
Context=state;
Enter();}
public override BoundSymbol Simplify(){
// Rows are indexed by CurrentPageIndex minus a looked-up offset, as in Lower and Enter; Simplify
// always returns this, so only Lower leaves this state.
Context.Rows[Context.CurrentPageIndex-ResourceLookup.GetFlag(77904)].Result.Value =Context.Timer.Measurement;
return this;}
public override BoundSymbol Bind(){
// Counts down while more than one step remains; once RemainingTime is at or below step, it stays
// unchanged and Position is replaced with a fixed value.
if(Label2.GreaterThan(Context.RemainingTime,step)){
Context.RemainingTime =Label2.Subtract(Context.RemainingTime,step);}
else{
Context.Position=new ComparableValue(ResourceLookup.GetNumber(77908),(ComparableValue.DateStyle)ResourceLookup.GetFlag(77916));}
return this;}
public override BoundSymbol Lower(){
// Advances one row at a time while the index is below Rows.Length, reloading Demand and resetting
// the countdown, position and timer demand; at Length, WaitState takes over.
if(Context.CurrentPageIndex<Context.Rows.Length){
Context.CurrentPageIndex+=ResourceLookup.GetFlag(77920);
Context.Demand=Context.Rows[Context.CurrentPageIndex-ResourceLookup.GetFlag(77924)].Demand;
Context.RemainingTime=Context.StepTime;
Context.Position=Context.StartPosition;
bool applied=Context.Timer.Apply(Context.Demand);
return this;}
return new WaitState(Context);}
private void Enter(){
// Applies the first row's demand as soon as the state is constructed.
Context.Demand=Context.Rows[Context.CurrentPageIndex-ResourceLookup.GetFlag(77928)].Demand;
bool applied=Context.Timer.Apply(Context.Demand);}}
public sealed class WaitState:BoundSymbol {
public WaitState( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(17655);
Context=state;
Enter();}
public override BoundSymbol Simplify(){
if(!Context.Timer.IsRunning){
Context.Timer.Enabled=(ResourceLookup.GetFlag(77944))!=0;
return new IdleState(Context);}
return this;}
private void Enter(){
Context.Timer.Restart();
Context.Timer.AutoReset=(ResourceLookup.GetFlag(77948))!=0;}
/// <summary>
/// Simplify leaves when the timer is not running and Lower leaves when it is, both going to
/// IdleState.
/// </summary>
public override BoundSymbol Lower(){
if(Context.Timer.IsRunning){
return new IdleState(Context);}
return this;}}
public sealed class IdleState:BoundSymbol {
public IdleState( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(72531);
Context=state;}
public override BoundSymbol Simplify(){
if(Context.Timer.Poll((ResourceLookup.GetFlag(77952))!=0)){
return new SubscribeState(Context);}
return this;}}
public sealed class SubscribeState:BoundSymbol {
public SubscribeState( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(17688);
Context=state;
// Every entry into SubscribeState subscribes again and starts a fresh SettleTime countdown.
Context.Timer.Subscribe(Context.Channel,Context.SelectedRow,Context.SelectedKey,Context.ReferencePoint);
Context.RemainingTime=Context.SettleTime;}
public override BoundSymbol Simplify(){
Context.Elapsed=Context.Timer.Elapsed;
// Reaching ElapsedLimit ends the Wait, Idle and Subscribe loop.
if(Label2.HasReached(Context.Timer.Elapsed,Context.ElapsedLimit)){
return new CompleteState(Context);}
return this;}
public override BoundSymbol Bind(){
if(Label2.GreaterThan(Context.RemainingTime,new Label2(ResourceLookup.GetNumber(77956),(Label2.TokenKind)ResourceLookup.GetFlag(77964)))){
Context.RemainingTime =Label2.Subtract(Context.RemainingTime,new Label2(ResourceLookup.GetNumber(77968),(Label2.TokenKind)ResourceLookup.GetFlag(77976)));}
// Once the countdown falls to the threshold, the timer restarts and control returns to WaitState.
if(Label2.LessOrEqual(Context.RemainingTime,new Label2(ResourceLookup.GetNumber(77980),(Label2.TokenKind)ResourceLookup.GetFlag(77988)))){
bool restarted=Context.Timer.Restart();
return new WaitState(Context);}
return this;}
public override BoundSymbol Lower(){
return new IdleState(Context);}}
public sealed class CompleteState:BoundSymbol {
/// <summary>
/// Built once in Enter, so every exit method returns the same ResolvedSymbol instance.
/// </summary>
private BoundSymbol next;
public CompleteState( PageGrid.PageGridState state ):base( state ){
Name=StringTable.GetString(72578);
Context=state;
Enter();}
/// <summary>
/// Errors keep this state instead of moving on.
/// </summary>
public override BoundSymbol ReportError(){
return this;}
public override BoundSymbol Simplify(){
// Each exit path disposes Context.Handle, when set, before returning next.
if(Context.Handle!=null){
InstanceHolder139.Dispose(Context.Handle);}
return next;}
public override BoundSymbol Bind(){
if(Context.Handle!=null){
InstanceHolder139.Dispose(Context.Handle);}
return next;}
public override BoundSymbol Validate(){
if(Context.Handle!=null){
InstanceHolder139.Dispose(Context.Handle);}
return next;}
private void Enter(){
Context.Timer.Enabled=(ResourceLookup.GetFlag(77992))!=0;
bool restarted=Context.Timer.Restart();
Context.IsReady=(ResourceLookup.GetFlag(77996))!=0;
next=new ResolvedSymbol(Context);}}}
