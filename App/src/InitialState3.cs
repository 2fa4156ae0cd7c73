/*
 * Runs the first measurement step: the constructor resets the instrument, Advance waits for a
 * chosen response entry to match an expected token, and Retreat adds an increment to the shared
 * measured value until it equals a target. Either exit logs, updates the status table for the
 * instrument's serial number, sets Armed, IsValid and IsDone from resource flags, and moves to a
 * new WaitingState on the same context. Once IsDone is set, Advance and Retreat both return this
 * state unchanged.
 */
namespace App {
    using SessionContext = DocumentSession.ContextData;
    public sealed class InitialState3 : WorkflowState {
        public InitialState3 ( SessionContext ctx_1 ) : base ( ctx_1 ) {
            this.StepName = StringTable.GetString ( 71315 );
            this.Context = ctx_1;
            this.Context.Instrument.Reset ( );
        }
        public override  WorkflowState Advance ( ) {
            if ( this.IsDone ) {
                return this;
            }
            base.Advance ( );
            // The response index, the expected amount and its token kind all come from resource
            // lookups; with no match the state returns itself so the caller can poll again.
            if ( Label2.Matches ( this.Context.ResponseData [ ResourceLookup.GetFlag ( 75136 ) ] , new Label2 ( ResourceLookup.GetAmount ( 75140 ) , ( Label2.TokenKind ) ResourceLookup.GetFlag ( 75148 ) ) ) ) {
                SingletonHolder1142.Write ( this.Context.LogChannel , Holder0652.Format ( StringTable.GetString ( 71190 ) , this.Context.Instrument.SerialNumber.ToString ( ) ) );
                StateHelper.TryUpdateState < Dimension > ( this.Context.Instrument.SerialNumber , ResourceLookup.GetFlag ( 75152 ) , this.Context.Pages.CurrentMedia , this.Context.StatusTable );
                // Advance replaces the measured value, while Retreat adds to whatever the context
                // already holds.
                this.Context.MeasuredValue = new ComparableValue ( ResourceLookup.GetAmount ( 75156 ) , ( ComparableValue.DateStyle ) ResourceLookup.GetFlag ( 75164 ) );
                this.Context.Instrument.Armed = ResourceLookup.GetFlag ( 75168 ) != 0;
                this.Context.Instrument.IsValid = ResourceLookup.GetFlag ( 75172 ) != 0;
                this.IsDone = ResourceLookup.GetFlag ( 75176 ) != 0;
                return new WaitingState ( this.Context );
            }
            return this;
        }
        public override  WorkflowState Retreat ( ) {
            if ( this.IsDone ) {
                return this;
            }
            StateHelper.TryUpdateState < Dimension > ( this.Context.Instrument.SerialNumber , ResourceLookup.GetFlag ( 75180 ) , this.Context.Pages.CurrentMedia , this.Context.StatusTable );
            SingletonHolder1142.Write ( this.Context.LogChannel , SingletonHolder111.Format ( StringTable.GetString ( 71235 ) , this.Context.Instrument.PartNumber.ToString ( ) , this.Context.Instrument.SerialNumber.ToString ( ) ) );
            // Each Retreat call adds one increment, so the value climbs call by call; with a start
            // of 0, an increment of 1 and a target of 3, the third call would transition.
            this.Context.MeasuredValue = ComparableValue.Add ( this.Context.MeasuredValue , new ComparableValue ( ResourceLookup.GetAmount ( 75184 ) , ( ComparableValue.DateStyle ) ResourceLookup.GetFlag ( 75192 ) ) );
            // Leaves only when the sum compares equal to the target; otherwise this state is
            // returned and the raised sum carries over to the next call.
            if ( ComparableValue.AreEqual ( this.Context.MeasuredValue , new ComparableValue ( ResourceLookup.GetAmount ( 75196 ) , ( ComparableValue.DateStyle ) ResourceLookup.GetFlag ( 75204 ) ) ) ) {
                ( ( ILogSink ) this.Context.Instrument.Logger ).Warn ( Holder0652.Format ( StringTable.GetString ( 71270 ) , this.Context.Instrument.DisplayValue.ToString ( ) ) );
                this.Context.Instrument.Armed = ResourceLookup.GetFlag ( 75208 ) != 0;
                this.Context.Instrument.IsValid = ResourceLookup.GetFlag ( 75212 ) != 0;
                this.IsDone = ResourceLookup.GetFlag ( 75216 ) != 0;
                return new WaitingState ( this.Context );
            }
            return this;
        }
        public override  WorkflowState Stay ( ) {
            return this;
        }
    }
}
