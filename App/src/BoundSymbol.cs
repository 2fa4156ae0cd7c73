/*
 * Symbols form a chain of steps over one shared PageGridState, where each virtual step returns the
 * symbol to continue with. The base steps return the same instance, except ReportError, which
 * records an error and moves to a CompleteState. ResolvedSymbol resets both indicators to idle and
 * loads Demand from a row, then on Resolve drives the timer and moves to StartState6.
 */
namespace App {
    public abstract class BoundSymbol {
        protected string Name;

        /// <summary>
        /// The constructor stores this context, so every symbol in the chain reads and writes the
        /// same state.
        /// </summary>
        protected PageGrid.PageGridState Context;
        public BoundSymbol( PageGrid.PageGridState state ) {
            Name = StringTable.GetString( 8665 );
            Context = state;
        }
        public string DisplayName {
            get {
                return Name;
            }
        }

        public virtual BoundSymbol Resolve() {
            return this;
        }

        public virtual BoundSymbol ReportError() {
            Context.LastError = (TestStep.ErrorType)ResourceLookup.GetFlag( 77860 );
            return new CompleteState( Context );
        }

        public virtual BoundSymbol Simplify() {
            return this;
        }

        public virtual BoundSymbol Bind() {
            return this;
        }

        public virtual BoundSymbol Lower() {
            return this;
        }

        public virtual BoundSymbol Validate() {
            return this;
        }
    }
    public sealed class ResolvedSymbol : BoundSymbol {
        public ResolvedSymbol( PageGrid.PageGridState state )
            : base( state ) {
            Name = StringTable.GetString( 17511 );
            Context = state;
            Context.LeftIndicator = Context.LeftIdleIndicator;
            Context.RightIndicator = Context.RightIdleIndicator;
            // The row index is CurrentPageIndex minus a looked-up offset, and it must fall within
            // Rows or the indexer throws.
            Context.Demand = Context.Rows[Context.CurrentPageIndex - ResourceLookup.GetFlag( 77868 )].Value;
        }
        public override BoundSymbol Resolve() {
            Context.LastError = (TestStep.ErrorType)ResourceLookup.GetFlag( 77864 );
            // The timer is started with StartDelay, then stopped with StopDelay, before control
            // passes to StartState6.
            bool started = Context.Timer.TryStart( Context.StartDelay );
            bool stopped = Context.Timer.TryStop( Context.StopDelay );
            return new StartState6( Context );
        }
        public override BoundSymbol Simplify() {
            return this;
        }
    }
}
