/*
 * Holds the workflow until the instrument accepts a send while the ready flag is set, then moves
 * to a DelegatingState on the same context; only Advance can leave, and every other transition
 * returns this state.
 */
namespace App {
    using SessionContext = DocumentSession.ContextData;
    public sealed class WaitingState : WorkflowState {
        private bool ready;
        public WaitingState ( SessionContext ctx_1 ) : base ( ctx_1 ) {
            this.StepName = StringTable.GetString ( 15904 );
            this.Context = ctx_1;
            this.Context.Instrument.Armed = ResourceLookup.GetFlag ( 75232 ) != 0;
        }
        public override  WorkflowState Advance ( ) {
            if ( this.IsDone ) {
                return this;
            }
            // ready is a field, so a value set while the instrument is idle carries over to later
            // Advance calls, even ones made while it is busy.
            if ( !this.Context.Instrument.IsBusy ) {
                this.ready = ( ResourceLookup.GetFlag ( 75220 ) != 0 );
            }
            // TrySend runs on every Advance that gets this far, even when ready is false, because
            // it is the left operand of && and is evaluated first.
            if ( this.Context.Instrument.TrySend ( ResourceLookup.GetFlag ( 75224 ) != 0 ) && this.ready ) {
                this.IsDone = ( ResourceLookup.GetFlag ( 75228 ) != 0 );
                return new DelegatingState ( this.Context );
            }
            return this;
        }
        public override  WorkflowState Retreat ( ) {
            return this;
        }
        public override  WorkflowState Pause ( ) {
            return this;
        }
        public override  WorkflowState Stay ( ) {
            return this;
        }
        public override  WorkflowState Finish ( ) {
            return this;
        }
    }
}
