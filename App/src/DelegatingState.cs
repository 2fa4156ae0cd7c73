/*
 * Acts as a pass-through step: the constructor reads the instrument's internal data, records
 * whether any is present, and builds the follow-on ReportState right away. Each of the five
 * transitions releases the pending handle when one is set and returns that same prepared state, so
 * it does not matter which transition the driver calls.
 */
namespace App {
    using SessionContext = DocumentSession.ContextData;
    public sealed class DelegatingState : WorkflowState {
        private WorkflowState nextState;
        public DelegatingState ( SessionContext ctx_1 ) : base ( ctx_1 ) {
            this.StepName = StringTable.GetString ( 71342 );
            this.Context = ctx_1;
            this.Context.Instrument.ReadInternalData ( );
            this.Context.HasInternalData = ( ResourceLookup.GetFlag ( 75236 ) != 0 );
            // Built once here, so ReportState's constructor runs as soon as this state is created,
            // and every later transition returns this one instance rather than a new one.
            this.nextState = new ReportState ( this.Context );
        }
        public override  WorkflowState Advance ( ) {
            // Each transition has this guard, so a null handle is skipped; the context field still
            // holds its reference after the release call.
            if ( this.Context.PendingHandle != null ) {
                InstanceHolder1312.Release ( this.Context.PendingHandle );
            }
            return this.nextState;
        }
        public override  WorkflowState Retreat ( ) {
            if ( this.Context.PendingHandle != null ) {
                InstanceHolder1312.Release ( this.Context.PendingHandle );
            }
            return this.nextState;
        }
        public override  WorkflowState Pause ( ) {
            if ( this.Context.PendingHandle != null ) {
                InstanceHolder1312.Release ( this.Context.PendingHandle );
            }
            return this.nextState;
        }
        public override  WorkflowState Stay ( ) {
            if ( this.Context.PendingHandle != null ) {
                InstanceHolder1312.Release ( this.Context.PendingHandle );
            }
            return this.nextState;
        }
        public override  WorkflowState Finish ( ) {
            if ( this.Context.PendingHandle != null ) {
                InstanceHolder1312.Release ( this.Context.PendingHandle );
            }
            return this.nextState;
        }
    }
}
